<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="stencil_list.aspx.cs" Inherits="QuameLor.Web.admin.templates.stencil_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>模板文件管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>当前目录: <asp:Label ID="lbpath" runat="server"></asp:Label><asp:HiddenField ID="hfpath" runat="server" /></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
