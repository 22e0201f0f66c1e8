<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selprogiftgroup.aspx.cs" Inherits="QuameLor.Web.admin.include.selprogiftgroup" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>礼品组选择</title>
    <script type="text/javascript" src="/admin/js/admin.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <p><asp:TextBox ID="w_l_GroupName" runat="server"></asp:TextBox>
        <asp:Button ID="butSearch" runat="server" Text="搜索" OnClick="lbSearch_Click" /></p>
    <asp:Literal ID="Literal1" runat="server"></asp:Literal>
    <p>双击一项，或单击选中后点 <input type="button" value="确定" onclick="ReturnValue()" /></p>
    </form>
</body>
</html>
