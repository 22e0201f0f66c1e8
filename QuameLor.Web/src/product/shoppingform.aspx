<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shoppingform.aspx.cs" Inherits="QuameLor.Web.product.shoppingform" %>
