<%@ WebHandler Language="C#" CodeBehind="onlinesignup_form.ashx.cs" Class="QuameLor.Web.filehandle.onlinesignup_form" %>
