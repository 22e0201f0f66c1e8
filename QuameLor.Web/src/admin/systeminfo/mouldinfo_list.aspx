<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模型管理" AutoEventWireup="true" CodeBehind="mouldinfo_list.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.mouldinfo_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="mouldinfo_edit.aspx">添加模型</a></li>
            </ul>
            <p>模型类别: <asp:DropDownList ID="w_d_MouldType" runat="server"></asp:DropDownList>
                <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
