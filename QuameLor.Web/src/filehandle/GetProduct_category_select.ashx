<%@ WebHandler Language="C#" CodeBehind="GetProduct_category_select.ashx.cs" Class="QuameLor.Web.filehandle.productclass_select" %>
