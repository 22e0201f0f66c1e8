<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="require.aspx.cs" Inherits="QuameLor.Web.product.IndexRequire" %>
