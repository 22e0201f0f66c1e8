<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="礼品包组" AutoEventWireup="true" CodeBehind="product_giftgroup_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.product_giftgroup_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_giftgroup_list.aspx">返回礼品包组管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>商品分类:</td>
                    <td><asp:TextBox ID="txtNameCid" runat="server"></asp:TextBox>
                        <asp:HiddenField ID="hfid" runat="server" />
                        <span id="showClassTF" runat="server"><input type="button" value="选择" onclick="Pick('../include/selprogiftpackage.aspx', 'hfid', 'txtNameCid')" /></span>
                        <asp:Button ID="ButInsert" runat="server" Text="添加" OnClick="ButInsert_Click" /></td>
                </tr>
                <tr id="trgift" runat="server">
                    <td>礼品包组分类:</td>
                    <td><asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList>
                        <asp:Button ID="ButDelete" runat="server" Text="移除" OnClick="ButDelete_Click" /></td>
                </tr>
                <tr>
                    <td>礼品包组名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否可用:</td>
                    <td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">可用</asp:ListItem>
                            <asp:ListItem Value="0">不可用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
