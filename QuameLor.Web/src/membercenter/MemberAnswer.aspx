<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberAnswer.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberAnswer" %>
