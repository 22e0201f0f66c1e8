<%@ WebHandler Language="C#" CodeBehind="JsonCheckUserName.ashx.cs" Class="QuameLor.Web.filehandle.JsonCheckUserName" %>
