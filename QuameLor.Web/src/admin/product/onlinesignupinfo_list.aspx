<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="团购报名信息" AutoEventWireup="true" CodeBehind="onlinesignupinfo_list.aspx.cs" Inherits="QuameLor.Web.admin.product.onlinesignupinfo_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnList" runat="server" NavigateUrl="sendgroupbuyinfo_list.aspx">返回团购申请信息</asp:HyperLink></li>
            </ul>
            <asp:Literal ID="litInfo" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
