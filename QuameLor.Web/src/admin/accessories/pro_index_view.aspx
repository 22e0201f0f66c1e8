<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="查看目录索取" AutoEventWireup="true" CodeBehind="pro_index_view.cs" Inherits="QuameLor.Web.admin.accessories.pro_index_view" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="pro_index_list.aspx">返回</asp:HyperLink>
                    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>用户名称:</td>
                    <td><asp:Literal ID="lblUserId" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>地区:</td>
                    <td><asp:Literal ID="lblArea" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>地址:</td>
                    <td><asp:Literal ID="lbladdress" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>邮编:</td>
                    <td><asp:Literal ID="lblZip" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>电话:</td>
                    <td><asp:Literal ID="lblPhone" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>手机:</td>
                    <td><asp:Literal ID="lblMobile" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>添加时间:</td>
                    <td><asp:Literal ID="lblCreateDate" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>是否已发:</td>
                    <td><asp:RadioButtonList ID="rabState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1">已发</asp:ListItem>
                            <asp:ListItem Value="0" Selected="True">未发</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
