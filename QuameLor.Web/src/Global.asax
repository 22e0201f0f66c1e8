<%@ Application Codebehind="Global.asax.cs" Inherits="QuameLor.Web.Global" Language="C#" %>
