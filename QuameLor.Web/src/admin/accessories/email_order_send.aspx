<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="email_order_send.aspx.cs" Inherits="QuameLor.Web.admin.accessories.email_order_send" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>发送特惠邮件</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
