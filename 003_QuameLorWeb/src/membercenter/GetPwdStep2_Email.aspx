<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../product/Dorneren.Web.cs" Inherits="QuameLor.Web.membercenter.GetPwdStep2_Email" %>
<form id="form1" runat="server"></form>
