<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderPayment.aspx.cs" Inherits="QuameLor.Web.order.OrderPayment" %>
