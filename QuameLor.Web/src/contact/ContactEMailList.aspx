<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ContactEMailList.aspx.cs" Inherits="QuameLor.Web.contact.ContactEMailList" %>
