<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="首页图片管理" AutoEventWireup="true" CodeBehind="indexads_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.indexads_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="indexads_edite.aspx">添加首页图片</asp:HyperLink></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
