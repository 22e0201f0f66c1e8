<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="拍卖" AutoEventWireup="true" CodeBehind="product_auction_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.product_auction_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_auction_list.aspx">返回拍卖管理</a>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>拍卖名称:</td>
                    <td><asp:TextBox ID="txtAuctionName" runat="server" MaxLength="200"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>拍卖商品:</td>
                    <td><asp:TextBox ID="txtProductName" runat="server"></asp:TextBox>
                        <asp:HiddenField ID="hfid" runat="server" />
                        <input type="button" value="选择" onclick="Pick('../include/selproductinfo.aspx?w_s_pro_Designation=5', 'hfid', 'txtProductName')" /></td>
                </tr>
                <tr>
                    <td>开始时间:</td>
                    <td><asp:TextBox ID="txtStartTime" runat="server" data-date="开始时间"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>结束时间:</td>
                    <td><asp:TextBox ID="txtEndTime" runat="server" data-date="结束时间"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>起拍价:</td>
                    <td><asp:TextBox ID="txtStartPrice" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>加价幅度:</td>
                    <td><asp:TextBox ID="txtAddPrice" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>保证金:</td>
                    <td><asp:TextBox ID="txtDeposit" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>拍卖说明:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
