<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="店铺分类管理" AutoEventWireup="true" CodeBehind="shopcategory_list.aspx.cs" Inherits="QuameLor.Web.admin.shop.shopcategory_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="shopcategory_edite.aspx">添加店铺分类</asp:HyperLink></li>
            </ul>
            <p>类别名称: <asp:TextBox ID="w_l_name" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbtnSearch" runat="server" OnClick="lbtnSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
