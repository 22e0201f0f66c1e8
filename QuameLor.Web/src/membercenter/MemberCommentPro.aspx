<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberCommentPro.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberCommentPro" %>
