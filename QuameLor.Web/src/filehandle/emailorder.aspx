<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="emailorder.aspx.cs" Inherits="QuameLor.Web.filehandle.emailorder" %>
