<%@ WebHandler Language="C#" CodeBehind="active_option.ashx.cs" Class="QuameLor.Web.filehandle.active_option" %>
