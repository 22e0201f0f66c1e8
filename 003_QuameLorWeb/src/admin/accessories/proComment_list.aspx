<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="proComment_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.proComment_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品评论管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>商品名: <asp:TextBox ID="w_l_proName" runat="server"></asp:TextBox>
                评论人: <asp:TextBox ID="w_l_userid" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbtnSearch" runat="server" OnClick="lbtnSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
