<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="__App_Data_MemberCenter_MemberQuestion.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberQuestion" %>
