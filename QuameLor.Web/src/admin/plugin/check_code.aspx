<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="check_code.aspx.cs" Inherits="QuameLor.Web.admin.plugin.check_code" %>
