<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductAskReplyList.aspx.cs" Inherits="QuameLor.Web.product.ProductAskReplyList" %>
