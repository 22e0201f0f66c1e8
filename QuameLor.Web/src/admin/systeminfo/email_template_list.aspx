<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="邮件模板管理" AutoEventWireup="true" CodeBehind="email_template_list.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.email_template_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="email_template_edite.aspx">添加邮件模板</asp:HyperLink></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
