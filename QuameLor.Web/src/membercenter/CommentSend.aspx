<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommentSend.aspx.cs" Inherits="QuameLor.Web.membercenter.CommentSend" %>
