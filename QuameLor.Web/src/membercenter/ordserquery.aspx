<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ordserquery.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberOrderQuery" %>
