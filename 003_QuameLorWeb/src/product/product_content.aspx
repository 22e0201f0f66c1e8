<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dorneren.Web.cs" Inherits="QuameLor.Web.product.product_content" %>
