<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPwdStep2_Email.aspx.cs" Inherits="QuameLor.Web.membercenter.GetPwdStep2_Email" %>
<form id="form1" runat="server"></form>
