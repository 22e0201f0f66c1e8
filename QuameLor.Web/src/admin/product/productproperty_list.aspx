<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品属性管理" AutoEventWireup="true" CodeBehind="productproperty_list.aspx.cs" Inherits="QuameLor.Web.admin.product.productproperty_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="productproperty_edit.aspx">添加属性</a></li>
            </ul>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
