<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="店铺等级" AutoEventWireup="true" CodeBehind="shoplevel_edite.aspx.cs" Inherits="QuameLor.Web.admin.shop.shoplevel_edite" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server">返回</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>等级名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>租金:</td>
                    <td><asp:TextBox ID="txtPrice" runat="server" data-num="租金">0</asp:TextBox>
                        <asp:Panel ID="txtPriceTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>有效天数:</td>
                    <td><asp:TextBox ID="txtExpendDays" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtExpendDaysTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>店铺空间:</td>
                    <td><asp:TextBox ID="txtShopSpace" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtShopSpaceTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>商品数量上限:</td>
                    <td><asp:TextBox ID="txtProCount" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtProCountTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>描述:</td>
                    <td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine"></asp:TextBox>
                        <asp:Panel ID="txtContentTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>属性:</td>
                    <td><asp:TextBox ID="txtAttribute" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>优先级:</td>
                    <td><asp:TextBox ID="txtSort" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
