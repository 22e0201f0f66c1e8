<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../UserLogin.aspx.cs" Inherits="QuameLor.Web.UserLogin" %>
