<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="目录画册管理" AutoEventWireup="true" CodeBehind="pro_index_album_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.pro_index_album_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="pro_index_album_edite.aspx">添加画册</asp:HyperLink></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
