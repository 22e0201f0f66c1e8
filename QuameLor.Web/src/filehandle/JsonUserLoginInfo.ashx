<%@ WebHandler Language="C#" CodeBehind="JsonUserLoginInfo.ashx.cs" Class="QuameLor.Web.filehandle.JsonUserLoginInfo" %>
