<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="收款帐户管理" AutoEventWireup="true" CodeBehind="bank_list.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.bank_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="bank_edit.aspx">添加收款帐户</asp:HyperLink></li>
            </ul>
            <p>开户行: <asp:TextBox ID="w_l_bank_bankac" runat="server"></asp:TextBox>
                发布类型: <asp:DropDownList ID="w_l_bank_putouttypeid" runat="server"></asp:DropDownList>
                发布人: <asp:TextBox ID="w_l_bank_putoutname" runat="server"></asp:TextBox>
                <asp:LinkButton ID="btnOk" runat="server" OnClick="btnOk_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="litBank" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
