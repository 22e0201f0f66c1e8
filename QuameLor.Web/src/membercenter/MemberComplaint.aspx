<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberComplaint.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberComplaint" %>
