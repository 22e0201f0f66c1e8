<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="邮件模板" AutoEventWireup="true" CodeBehind="email_template_edite.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.email_template_edite" ValidateRequest="false" %>

<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <input type="hidden" name="shoppassed" value="1" />
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="LinkButton2" runat="server" NavigateUrl="email_template_list.aspx">返回邮件模板管理</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>模板名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>备注:</td>
                    <td><asp:TextBox ID="txtRemark" runat="server" MaxLength="200"></asp:TextBox>
                        <asp:Panel ID="txtRemarkTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否启用:</td>
                    <td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">启用</asp:ListItem>
                            <asp:ListItem Value="0">禁用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>邮件内容:</td>
                    <td><FCKeditorV2:FCKeditor ID="txtEmailContent" runat="server" /></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
