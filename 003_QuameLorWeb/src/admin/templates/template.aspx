<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="template.aspx.cs" Inherits="QuameLor.Web.admin.templates.template" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>模板管理</title>
</head>
<body>
    <div id="iframe_page">
        <div class="iframe_content">
            <h4>当前使用的模板</h4>
            <asp:Literal ID="Literal2" runat="server"></asp:Literal>
            <h4>可用的模板</h4>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</body>
</html>
