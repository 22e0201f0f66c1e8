<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="check_object.aspx.cs" Inherits="QuameLor.Web.admin.plugin.check_object" %>
