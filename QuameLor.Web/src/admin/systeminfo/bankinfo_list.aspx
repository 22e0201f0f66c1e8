<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="银行管理" AutoEventWireup="true" CodeBehind="bankinfo_list.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.bankinfo_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="bankinfo_edit.aspx">添加银行</a>
                    <asp:LinkButton ID="lbtnSearch" runat="server" OnClick="lbtnSearch_Click">刷新</asp:LinkButton></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
