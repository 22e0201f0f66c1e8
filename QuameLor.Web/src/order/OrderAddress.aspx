<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderAddress.aspx.cs" Inherits="QuameLor.Web.order.OrderAddress" %>
