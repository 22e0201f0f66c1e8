<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductIndexAlbum.aspx.cs" Inherits="QuameLor.Web.product.ProductIndexAlbum" %>
