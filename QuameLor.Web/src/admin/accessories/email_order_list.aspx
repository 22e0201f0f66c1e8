<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="邮件订阅管理" AutoEventWireup="true" CodeBehind="email_order_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.email_order_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
