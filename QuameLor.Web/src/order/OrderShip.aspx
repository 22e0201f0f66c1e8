<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderShip.aspx.cs" Inherits="QuameLor.Web.order.OrderShip" %>
