<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_defAction.aspx.cs" Inherits="QuameLor.Web._default" %>
