<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userorderdetail_LE.aspx.cs" Inherits="QuameLor.Web.membercenter.OrderDetail" %>
