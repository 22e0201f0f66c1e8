<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="getcity.aspx.cs" Inherits="QuameLor.Web.admin.plugin.getcity" %>
