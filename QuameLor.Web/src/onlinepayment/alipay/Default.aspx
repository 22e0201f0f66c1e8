<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../Default.aspx.cs" Inherits="_Default" %>
