<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="目录画册" AutoEventWireup="true" CodeBehind="pro_index_album_edite.aspx.cs" Inherits="QuameLor.Web.admin.accessories.pro_index_album_edite" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="pro_index_album_list.aspx">返回</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>画册名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>封面:</td>
                    <td><asp:FileUpload ID="fuPicUrl" runat="server" />
                        <asp:Image ID="Image1" runat="server" Visible="False" /></td>
                </tr>
                <tr>
                    <td>状态:</td>
                    <td><asp:RadioButtonList ID="rabState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">显示</asp:ListItem>
                            <asp:ListItem Value="0">不显示</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>优先级:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10" Text="0"></asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
