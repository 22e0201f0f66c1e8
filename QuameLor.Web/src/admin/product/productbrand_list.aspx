<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品品牌管理" AutoEventWireup="true" CodeBehind="productbrand_list.aspx.cs" Inherits="QuameLor.Web.admin.product.productbrand_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="productbrand_edit.aspx">添加品牌</a></li>
            </ul>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
