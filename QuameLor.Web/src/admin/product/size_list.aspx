<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品尺码管理" AutoEventWireup="true" CodeBehind="size_list.aspx.cs" Inherits="QuameLor.Web.admin.product.size_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="size_edit.aspx">添加尺码</asp:HyperLink></li>
            </ul>
            <p>名称: <asp:TextBox ID="w_l_name" runat="server"></asp:TextBox>
                <asp:LinkButton ID="btnSearch" runat="server" OnClick="btnSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
