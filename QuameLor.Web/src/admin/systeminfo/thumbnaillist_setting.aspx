<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="列表小图设置" AutoEventWireup="true" CodeBehind="thumbnaillist_setting.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.thumbnaillist_setting" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click1">保存设置</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:HiddenField ID="txtId" runat="server" />
            <table>
                <tr>
                    <td>小图宽度:</td>
                    <td><asp:TextBox ID="txtThumbnailsWidth" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtThumbnailsWidthTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>小图高度:</td>
                    <td><asp:TextBox ID="txtThumbnailsHeight" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtThumbnailsHeightTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
