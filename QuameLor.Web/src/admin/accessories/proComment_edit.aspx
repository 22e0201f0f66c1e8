<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="编辑商品评论" AutoEventWireup="true" CodeBehind="proComment_edit.aspx.cs" Inherits="QuameLor.Web.admin.accessories.proComment_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="proComment_list.aspx">返回</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>评论人:</td>
                    <td><asp:TextBox ID="txtUserId" runat="server" ReadOnly="True"></asp:TextBox>
                        <asp:Panel ID="txtUserIdTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>综合评分:</td>
                    <td><asp:DropDownList ID="ddlCompex" runat="server">
                            <asp:ListItem Value="1">1</asp:ListItem>
                            <asp:ListItem Value="2">2</asp:ListItem>
                            <asp:ListItem Value="3">3</asp:ListItem>
                            <asp:ListItem Value="4">4</asp:ListItem>
                            <asp:ListItem Value="5">5</asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
                <tr>
                    <td>外观评分:</td>
                    <td><asp:DropDownList ID="ddlOutWard" runat="server">
                            <asp:ListItem Value="1">1</asp:ListItem>
                            <asp:ListItem Value="2">2</asp:ListItem>
                            <asp:ListItem Value="3">3</asp:ListItem>
                            <asp:ListItem Value="4">4</asp:ListItem>
                            <asp:ListItem Value="5">5</asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
                <tr>
                    <td>舒适度评分:</td>
                    <td><asp:DropDownList ID="ddlCosy" runat="server">
                            <asp:ListItem Value="1">1</asp:ListItem>
                            <asp:ListItem Value="2">2</asp:ListItem>
                            <asp:ListItem Value="3">3</asp:ListItem>
                            <asp:ListItem Value="4">4</asp:ListItem>
                            <asp:ListItem Value="5">5</asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
                <tr>
                    <td>尺码:</td>
                    <td><asp:DropDownList ID="ddlSize" runat="server">
                            <asp:ListItem Value="1">偏小</asp:ListItem>
                            <asp:ListItem Value="2">合适</asp:ListItem>
                            <asp:ListItem Value="3">偏大</asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
                <tr>
                    <td>标题:</td>
                    <td><asp:TextBox ID="txtTitle" runat="server" MaxLength="100"></asp:TextBox>
                        <asp:Panel ID="txtTitleTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>内容:</td>
                    <td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine"></asp:TextBox>
                        <asp:Panel ID="txtBodyTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>评论时间:</td>
                    <td><asp:TextBox ID="txtDate" runat="server" ReadOnly="True"></asp:TextBox>
                        <asp:Panel ID="txtDateTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>首页显示:</td>
                    <td><asp:RadioButtonList ID="rabIndex" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1">是</asp:ListItem>
                            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>审核状态:</td>
                    <td><asp:RadioButtonList ID="rabState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1">已审核</asp:ListItem>
                            <asp:ListItem Value="0" Selected="True">未审核</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
