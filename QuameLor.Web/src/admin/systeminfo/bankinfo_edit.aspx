<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="银行" AutoEventWireup="true" CodeBehind="bankinfo_edit.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.bankinfo_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="bankinfo_list.aspx">返回银行管理</asp:HyperLink>
                    <asp:LinkButton ID="lbSave" runat="server" OnClick="lbSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>银行名称:</td>
                    <td><asp:TextBox ID="txtBankName" runat="server" MaxLength="30"></asp:TextBox>
                        <asp:Panel ID="txtBankNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="3">1</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>状态:</td>
                    <td><asp:DropDownList ID="ddlState" runat="server">
                            <asp:ListItem Value="1" Selected="True">可用</asp:ListItem>
                            <asp:ListItem Value="0">禁用</asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
