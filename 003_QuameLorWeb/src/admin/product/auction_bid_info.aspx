<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="auction_bid_info.aspx.cs" Inherits="QuameLor.Web.admin.product.auction_bid_info" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>出价记录</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_auction_list.aspx">返回拍卖管理</a> <asp:Label ID="lbProductName" runat="server"></asp:Label></li>
            </ul>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
