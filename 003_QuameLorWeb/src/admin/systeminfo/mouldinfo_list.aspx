<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mouldinfo_list.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.mouldinfo_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>模型管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="mouldinfo_edit.aspx">添加模型</a></li>
            </ul>
            <p>模型类别: <asp:DropDownList ID="w_d_MouldType" runat="server"></asp:DropDownList>
                <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
