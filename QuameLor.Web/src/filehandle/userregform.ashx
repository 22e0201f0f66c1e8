<%@ WebHandler Language="C#" CodeBehind="userregform.ashx.cs" Class="QuameLor.Web.filehandle.userregform" %>
