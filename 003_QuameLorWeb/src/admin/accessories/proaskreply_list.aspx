<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="proaskreply_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.proaskreply_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>咨询回复管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="proask_list.aspx">返回商品咨询管理</a></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
            <p>回复内容:</p>
            <asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine"></asp:TextBox>
            <asp:Panel ID="txtBodyTip" runat="server"></asp:Panel>
            <asp:Button ID="btnOk" runat="server" Text="提交回复" OnClick="btnOk_Click" />
        </div>
    </div>
    </form>
</body>
</html>
