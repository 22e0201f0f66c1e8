<%@ WebHandler Language="C#" CodeBehind="JsonCheckVCode.ashx.cs" Class="QuameLor.Web.filehandle.JsonCheckVCode" %>
