<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="尺码属性" AutoEventWireup="true" CodeBehind="sizeproperty_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.sizeproperty_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="sizeproperty_list.aspx">返回尺码属性管理</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>商品分类:</td>
                    <td><select id="cid" name="cid"><option value="<%: Request.QueryString["cid"] %>"></option></select>
                        <script type="text/javascript">ClassOptions(document.getElementById('cid'), '<%: Request.QueryString["cid"] %>');</script>
                        <asp:Panel ID="txtCidTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>尺码属性名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否可用:</td>
                    <td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">可用</asp:ListItem>
                            <asp:ListItem Value="0">不可用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
