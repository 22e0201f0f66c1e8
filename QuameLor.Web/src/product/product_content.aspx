<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product_content.aspx.cs" Inherits="QuameLor.Web.product.product_content" %>
