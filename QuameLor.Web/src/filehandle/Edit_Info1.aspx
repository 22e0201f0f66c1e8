<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit_Info1.aspx.cs" Inherits="QuameLor.Web.filehandle.Edit_Info1" %>
