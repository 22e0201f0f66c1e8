<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="memberARQuery_LE.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberARQuery" %>
