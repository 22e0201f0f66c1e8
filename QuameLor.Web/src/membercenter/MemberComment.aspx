<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberComment.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberComment" %>
