<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReciveAddress.aspx.cs" Inherits="QuameLor.Web.admin.accessories.ReciveAddress" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>会员收货地址</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>用户账号: <asp:TextBox ID="w_l_userid" runat="server"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
