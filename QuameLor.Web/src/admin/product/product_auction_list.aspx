<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="拍卖管理" AutoEventWireup="true" CodeBehind="product_auction_list.aspx.cs" Inherits="QuameLor.Web.admin.product.product_auction_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_auction_edit.aspx">添加拍卖</a></li>
            </ul>
            <p>拍卖名称: <asp:TextBox ID="w_l_auctionname" runat="server"></asp:TextBox>
                商品名称: <asp:TextBox ID="w_l_productname" runat="server"></asp:TextBox>
                开始时间: <asp:TextBox ID="w_g_starttime" runat="server"></asp:TextBox>
                结束时间: <asp:TextBox ID="w_e_endtime" runat="server"></asp:TextBox>
                <asp:LinkButton ID="hlSearch" runat="server" OnClick="hlSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
