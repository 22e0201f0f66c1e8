<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="积分记录" AutoEventWireup="true" CodeBehind="pro_points_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.pro_points_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>用户账号或姓名: <asp:TextBox ID="w_l_username" runat="server"></asp:TextBox>
                <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
