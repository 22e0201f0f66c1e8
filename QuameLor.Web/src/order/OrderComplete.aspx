<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderComplete.aspx.cs" Inherits="QuameLor.Web.order.OrderComplete" %>
