<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.cs" Inherits="QuameLor.Web.Admin.index" %>
