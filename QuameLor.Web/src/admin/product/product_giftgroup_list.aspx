<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="礼品包组管理" AutoEventWireup="true" CodeBehind="product_giftgroup_list.aspx.cs" Inherits="QuameLor.Web.admin.product.product_giftgroup_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_giftgroup_edit.aspx">添加礼品包组</a></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
