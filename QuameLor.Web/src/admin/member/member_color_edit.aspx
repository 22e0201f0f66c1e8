<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="会员颜色编辑" AutoEventWireup="true" CodeBehind="member_color_edit.aspx.cs" Inherits="QuameLor.Web.admin.member.member_color_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="member_color_list.aspx">返回会员颜色管理</asp:HyperLink><asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr><td>颜色名称:</td><td><asp:TextBox ID="txtName" runat="server" MaxLength="20"></asp:TextBox>
                    <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td></tr>
                <tr><td>颜色编码:</td><td><asp:TextBox ID="txtColor" runat="server" MaxLength="50"></asp:TextBox><asp:HiddenField ID="hfid" runat="server" />
                    <div id="showClassTF" runat="server"></div>
                    <asp:Panel ID="txtColorTip" runat="server"></asp:Panel></td></tr>
                <tr><td>排序:</td><td><asp:TextBox ID="txtSort" runat="server">0</asp:TextBox>
                    <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td></tr>
                <tr><td>是否启用:</td><td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Selected="True" Value="1">启用</asp:ListItem>
                    <asp:ListItem Value="0">不启用</asp:ListItem>
                </asp:RadioButtonList></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
