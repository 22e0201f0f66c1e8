<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductIntegral.aspx.cs" Inherits="QuameLor.Web.product.Integral" %>
