<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="洗涤方式" AutoEventWireup="true" CodeBehind="wash_type_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.wash_type_edit" %>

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
                    <td>洗涤名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>洗涤图标:</td>
                    <td><asp:FileUpload ID="fuIconPath" runat="server" /></td>
                </tr>
                <tr>
                    <td>备注:</td>
                    <td><asp:TextBox ID="txtRemark" runat="server" MaxLength="200"></asp:TextBox>
                        <asp:Panel ID="txtRemarkTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>状态:</td>
                    <td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">使用</asp:ListItem>
                            <asp:ListItem Value="0">不使用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
