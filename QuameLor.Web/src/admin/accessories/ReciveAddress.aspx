<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="会员收货地址" AutoEventWireup="true" CodeBehind="ReciveAddress.aspx.cs" Inherits="QuameLor.Web.admin.accessories.ReciveAddress" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>用户账号: <asp:TextBox ID="w_l_userid" runat="server"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
