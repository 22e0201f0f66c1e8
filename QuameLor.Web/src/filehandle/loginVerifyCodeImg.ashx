<%@ WebHandler Language="C#" CodeBehind="loginVerifyCodeImg.ashx.cs" Class="QuameLor.Web.filehandle.loginVerifyCodeImg" %>
