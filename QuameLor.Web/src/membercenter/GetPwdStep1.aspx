<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPwdStep1.aspx.cs" Inherits="QuameLor.Web.membercenter.GetPwdStep1" %>
