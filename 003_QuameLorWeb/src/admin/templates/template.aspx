<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模板管理" AutoEventWireup="true" CodeBehind="template.aspx.cs" Inherits="QuameLor.Web.admin.templates.template" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <h4>当前使用的模板</h4>
            <asp:Literal ID="Literal2" runat="server"></asp:Literal>
            <h4>可用的模板</h4>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
