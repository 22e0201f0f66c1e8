<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../return_url.cs" Inherits="return_url" %>
