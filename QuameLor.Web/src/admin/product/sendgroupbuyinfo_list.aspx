<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="团购申请信息" AutoEventWireup="true" CodeBehind="sendgroupbuyinfo_list.aspx.cs" Inherits="QuameLor.Web.admin.product.sendgroupbuyinfo_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_integratepurchas_list.aspx">返回团购管理</a></li>
            </ul>
            <asp:Literal ID="litInfo" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
