<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productindex_photo.aspx.cs" Inherits="QuameLor.Web.product.ProductIndexPhoto" %>
