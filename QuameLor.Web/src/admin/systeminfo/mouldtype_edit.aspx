<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模型类别" AutoEventWireup="true" CodeBehind="mouldtype_edit.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.mouldtype_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="mouldtype_list.aspx">返回模型类别管理</a>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:HiddenField ID="txtId" runat="server" />
            <table>
                <tr>
                    <td>类别名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>描述:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" MaxLength="500"></asp:TextBox>
                        <asp:Panel ID="txtDescriptionTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
