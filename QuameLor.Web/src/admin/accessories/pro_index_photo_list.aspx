<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="画册图片管理" AutoEventWireup="true" CodeBehind="pro_index_photo_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.pro_index_photo_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="pro_index_photo_edite.aspx">添加画册图片</asp:HyperLink></li>
            </ul>
            <p>画册: <asp:DropDownList ID="w_d_albumId" runat="server"></asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
