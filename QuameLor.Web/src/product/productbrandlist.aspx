<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productbrandlist.aspx.cs" Inherits="QuameLor.Web.product.productbrandlist" %>
