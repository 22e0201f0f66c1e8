<%@ WebHandler Language="C#" CodeBehind="Forum_DNT.ashx.cs" Class="QuameLor.Web.filehandle.Forum_DNT" %>
