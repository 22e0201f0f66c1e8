<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="团购" AutoEventWireup="true" CodeBehind="product_integratepurchas_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.product_integratepurchas_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_integratepurchas_list.aspx">返回团购管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>团购商品:</td>
                    <td><asp:TextBox ID="txtProductName" runat="server"></asp:TextBox>
                        <asp:HiddenField ID="hfid" runat="server" />
                        <span id="showClassTF" runat="server"></span>
                        <asp:Panel ID="txtProductNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>开始日期:</td>
                    <td><asp:TextBox ID="txtStartTime" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtStartTimeTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>截止日期:</td>
                    <td><asp:TextBox ID="txtEndTime" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtEndTimeTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>保证金:</td>
                    <td><asp:TextBox ID="txtDeposit" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtDepositTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>团购数量:</td>
                    <td><asp:TextBox ID="txtCount" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCountTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>赠送积分:</td>
                    <td><asp:TextBox ID="txtDonateIntegral" runat="server">0</asp:TextBox></td>
                </tr>
                <tr>
                    <td>阶梯价格:</td>
                    <td><input type="hidden" name="Conut" value="1" />
                        数量 <asp:TextBox ID="txtsl" runat="server"></asp:TextBox>
                        价格 <asp:TextBox ID="txtjg" runat="server"></asp:TextBox>
                        <asp:Label ID="Label1" runat="server"></asp:Label></td>
                </tr>
                <tr>
                    <td>团购说明:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
