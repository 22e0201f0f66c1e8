<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="memberDeliveryInfo.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberDeliveryInfo" %>
