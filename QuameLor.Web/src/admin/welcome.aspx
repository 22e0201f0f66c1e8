<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="欢迎使用后台管理" AutoEventWireup="true" CodeBehind="welcome.aspx.cs" Inherits="QuameLor.Web.admin.admin_welcome" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <table>
                <tr><td>商品数:</td><td><asp:Label ID="Label1" runat="server"></asp:Label></td></tr>
                <tr><td>商品分类数:</td><td><asp:Label ID="Label2" runat="server"></asp:Label></td></tr>
                <tr><td>订单数:</td><td><asp:Label ID="Label3" runat="server"></asp:Label></td></tr>
                <tr><td>购物车商品数:</td><td><asp:Label ID="Label4" runat="server"></asp:Label></td></tr>
                <tr><td>会员数:</td><td><asp:Label ID="Label5" runat="server"></asp:Label></td></tr>
                <tr><td>待审核咨询回复:</td><td><asp:Label ID="Label6" runat="server"></asp:Label></td></tr>
                <tr><td>待审核商品评论:</td><td><asp:Label ID="Label7" runat="server"></asp:Label></td></tr>
                <tr><td>待处理订单:</td><td><asp:Label ID="Label8" runat="server"></asp:Label></td></tr>
            </table>
            <p><asp:Label ID="lblCopyright" runat="server"></asp:Label></p>
        </div>
    </div>
</asp:Content>
