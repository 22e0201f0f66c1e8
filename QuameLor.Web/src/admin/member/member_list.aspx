<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="会员管理" AutoEventWireup="true" CodeBehind="member_list.aspx.cs" Inherits="QuameLor.Web.admin.member.member_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>用户账号: <asp:TextBox ID="w_l_userid" runat="server"></asp:TextBox>
                会员等级: <asp:DropDownList ID="w_d_UserGroup" runat="server"></asp:DropDownList>
                状态: <asp:DropDownList ID="w_d_State" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                    <asp:ListItem Value="0">正常</asp:ListItem>
                    <asp:ListItem Value="1">锁定</asp:ListItem>
                </asp:DropDownList>
                <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="ltlview" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
