<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品管理" AutoEventWireup="true" CodeBehind="product_list.aspx.cs" Inherits="QuameLor.Web.admin.product.product_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="product_edit.aspx">添加商品</a> <a href="product_import.aspx">导入商品</a></li>
            </ul>
            <p>状态: <asp:DropDownList ID="w_s_pro_State" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                </asp:DropDownList>
                类型: <asp:DropDownList ID="w_s_pro_Designation" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                </asp:DropDownList>
                商品名称: <asp:TextBox ID="w_l_pro_Name" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbSearch" runat="server" OnClick="Button1_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
