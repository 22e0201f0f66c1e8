<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="right.cs" Inherits="QuameLor.Web.admin.member.right" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>权限提示</title>
</head>
<body>
    <div id="iframe_page">
        <div class="iframe_content">
            <h3><asp:Label ID="Label2" runat="server">权限提示</asp:Label></h3>
            <p><%: Key %></p>
            <p><a href="<%: Back %>">返回</a></p>
        </div>
    </div>
</body>
</html>
