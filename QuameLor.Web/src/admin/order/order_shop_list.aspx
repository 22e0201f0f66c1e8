<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="购物车管理" AutoEventWireup="true" CodeBehind="order_shop_list.aspx.cs" Inherits="QuameLor.Web.admin.order.order_shop_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>加入日期: <input type="text" name="ShoppingDateD" data-date="起始日期" /> 至 <input type="text" name="ShoppingDateX" data-date="结束日期" />
                用户账号: <input type="text" name="UserName" />
                <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" OnClientClick="return CheckForm()" /></p>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
