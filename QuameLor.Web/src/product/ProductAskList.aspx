<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductAskList.aspx.cs" Inherits="QuameLor.Web.product.ProductAskList" %>
