<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Favourite.aspx.cs" Inherits="QuameLor.Web.membercenter.MemberFavourite" %>
