<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模板文件管理" AutoEventWireup="true" CodeBehind="stencil_list.aspx.cs" Inherits="QuameLor.Web.admin.templates.stencil_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>当前目录: <asp:Label ID="lbpath" runat="server"></asp:Label><asp:HiddenField ID="hfpath" runat="server" /></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
