<%@ WebHandler Language="C#" CodeBehind="loginform.ashx.cs" Class="QuameLor.Web.filehandle.loginform" %>
