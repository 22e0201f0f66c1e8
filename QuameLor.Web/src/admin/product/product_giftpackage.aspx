<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="赠品管理" AutoEventWireup="true" CodeBehind="product_giftpackage.aspx.cs" Inherits="QuameLor.Web.admin.product.product_giftpackage" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
