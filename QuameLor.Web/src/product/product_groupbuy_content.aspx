<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product_groupbuy_content.aspx.cs" Inherits="QuameLor.Web.product.product_groupbuy_content" %>
