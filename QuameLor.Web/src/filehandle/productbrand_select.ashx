<%@ WebHandler Language="C#" CodeBehind="productbrand_select.ashx.cs" Class="QuameLor.Web.filehandle.productbrand_select" %>
