<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../notify_url.aspx.cs" Inherits="notify_url" %>
