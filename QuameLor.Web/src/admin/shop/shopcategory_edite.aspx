<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="店铺分类" AutoEventWireup="true" CodeBehind="shopcategory_edite.aspx.cs" Inherits="QuameLor.Web.admin.shop.shopcategory_edite" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="shopcategory_list.aspx">返回店铺分类管理</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>类别名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否使用:</td>
                    <td><asp:RadioButtonList ID="rabIsUse" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">使用</asp:ListItem>
                            <asp:ListItem Value="0">不使用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>优先级:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
