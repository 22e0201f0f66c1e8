<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productComment.aspx.cs" Inherits="QuameLor.Web.product.productComment" %>
