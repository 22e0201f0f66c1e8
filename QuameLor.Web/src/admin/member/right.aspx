<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="权限提示" AutoEventWireup="true" CodeBehind="right.cs" Inherits="QuameLor.Web.admin.member.right" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <h3><asp:Label ID="Label2" runat="server">权限提示</asp:Label></h3>
            <p><%: Key %></p>
            <p><a href="<%: Back %>">返回</a></p>
        </div>
    </div>
</asp:Content>
