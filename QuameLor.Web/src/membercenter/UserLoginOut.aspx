<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserLoginOut.aspx.cs" Inherits="QuameLor.Web.membercenter.UserLoginOut" %>
<form id="form1" runat="server"></form>
