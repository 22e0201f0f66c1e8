<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberChangePwd.cs" Inherits="QuameLor.Web.membercenter.MemberChangePwd" %>
