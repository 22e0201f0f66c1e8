<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="area_setting.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.area_setting" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>地区设置</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p><asp:Literal ID="tool" runat="server"></asp:Literal></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
