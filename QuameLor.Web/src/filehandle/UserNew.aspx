<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserNew.aspx.cs" Inherits="QuameLor.Web.filehandle.UserRegForm" %>
