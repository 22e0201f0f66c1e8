<%@ WebHandler Language="C#" CodeBehind="Edit_Info.ashx.cs" Class="QuameLor.Web.filehandle.Edit_Info" %>
