<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberQuestion.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberQuestion" %>
