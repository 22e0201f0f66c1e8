<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="出价记录" AutoEventWireup="true" CodeBehind="auction_bid_info.aspx.cs" Inherits="QuameLor.Web.admin.product.auction_bid_info" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_auction_list.aspx">返回拍卖管理</a> <asp:Label ID="lbProductName" runat="server"></asp:Label></li>
            </ul>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
