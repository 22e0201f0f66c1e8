<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="计量单位管理" AutoEventWireup="true" CodeBehind="productunit_list.aspx.cs" Inherits="QuameLor.Web.admin.product.productunit_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
