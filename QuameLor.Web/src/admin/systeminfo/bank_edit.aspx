<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="收款帐户" AutoEventWireup="true" CodeBehind="bank_edit.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.bank_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="LinkButton2" runat="server" NavigateUrl="bank_list.aspx">返回收款帐户管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="btnSubmit_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>帐户名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="100"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>开户行:</td>
                    <td><asp:DropDownList ID="ddlBankType" runat="server" data-req="开户行"></asp:DropDownList></td>
                </tr>
                <tr>
                    <td>帐户:</td>
                    <td><asp:TextBox ID="txtAccount" runat="server" MaxLength="50"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>帐号:</td>
                    <td><asp:TextBox ID="txtNumber" runat="server" MaxLength="50"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>Logo:</td>
                    <td><asp:FileUpload ID="FileUploadBank" runat="server" /></td>
                </tr>
                <tr>
                    <td>状态:</td>
                    <td><asp:RadioButtonList ID="rdPutout" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">默认</asp:ListItem>
                            <asp:ListItem Value="1">禁用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>权重:</td>
                    <td><asp:TextBox ID="txtOrdernum" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtOrdernumTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>说明:</td>
                    <td><asp:TextBox ID="txtDiagram" runat="server" MaxLength="100"></asp:TextBox></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
