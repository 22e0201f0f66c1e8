<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="分类导航管理" AutoEventWireup="true" CodeBehind="productclassnav.aspx.cs" Inherits="QuameLor.Web.admin.product.productclassnav" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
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
                        <span id="showClassTF" runat="server"><input type="button" value="选择" onclick="Pick('../include/productclass.aspx', 'hfcid', 'txtProductClass')" /></span>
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
</asp:Content>
