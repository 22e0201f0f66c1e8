<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模型类别管理" AutoEventWireup="true" CodeBehind="mouldtype_list.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.mouldtype_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="mouldtype_edit.aspx">添加模型类别</a></li>
            </ul>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
