<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productclassnav.aspx.cs" Inherits="QuameLor.Web.admin.product.productclassnav" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>分类导航管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:LinkButton ID="LinkButton1" runat="server" OnClick="Save_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>所属分类:</td>
                    <td><asp:TextBox ID="txtProductClass" runat="server"></asp:TextBox>
                        <asp:HiddenField ID="hfcid" runat="server" />
                        <span id="showClassTF" runat="server"></span>
                        <asp:Panel ID="txtProductClassTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>导航名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="100"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
