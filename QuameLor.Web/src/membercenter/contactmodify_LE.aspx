<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="contactmodify_LE.aspx.cs" Inherits="QuameLor.Web.membercenter.ContactModify" %>
