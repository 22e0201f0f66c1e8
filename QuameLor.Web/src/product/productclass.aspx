<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productclass.aspx.cs" Inherits="QuameLor.Web.product.productclass" %>
