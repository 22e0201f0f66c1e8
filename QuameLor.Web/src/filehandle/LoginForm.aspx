<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginForm.aspx.cs" Inherits="QuameLor.Web.filehandle.LoginForm" %>
