<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="会员风格管理" AutoEventWireup="true" CodeBehind="member_style_list.aspx.cs" Inherits="QuameLor.Web.admin.member.member_style_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="member_style_edit.aspx">添加风格</asp:HyperLink></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
