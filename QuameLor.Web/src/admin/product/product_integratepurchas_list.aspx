<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="团购管理" AutoEventWireup="true" CodeBehind="product_integratepurchas_list.aspx.cs" Inherits="QuameLor.Web.admin.product.product_integratepurchas_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_integratepurchas_edit.aspx">添加团购</a></li>
            </ul>
            <p>商品名称: <asp:TextBox ID="w_l_productName" runat="server"></asp:TextBox>
                开始时间: <asp:TextBox ID="w_g_startime" runat="server"></asp:TextBox>
                结束时间: <asp:TextBox ID="w_e_endtime" runat="server"></asp:TextBox>
                <asp:LinkButton ID="hlSearch" runat="server" OnClick="hlSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
