<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="contactEmail.aspx.cs" Inherits="QuameLor.Web.membercenter.ContactEmail" %>
