<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="礼品包管理" AutoEventWireup="true" CodeBehind="product_giftpackage_list.aspx.cs" Inherits="QuameLor.Web.admin.product.product_giftpackage_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="productgiftpackage_edit.aspx">添加礼品包</a></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
