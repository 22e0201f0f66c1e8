<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="导入商品" AutoEventWireup="true" CodeBehind="product_import.aspx.cs" Inherits="QuameLor.Web.admin.product.product_import" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_list.aspx">返回商品管理</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">导入商品</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <p>Excel 文件（Sheet1）: <input type="file" id="fuExcecl" runat="server" /></p>
        </div>
    </div>
</asp:Content>
