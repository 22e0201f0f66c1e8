<%@ WebHandler Language="C#" CodeBehind="product_sendgroupbuy_form.ashx.cs" Class="QuameLor.Web.filehandle.product_sendgroupbuy_form" %>
