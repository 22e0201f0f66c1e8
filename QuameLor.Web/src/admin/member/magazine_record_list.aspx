<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="目录索取记录" AutoEventWireup="true" CodeBehind="magazine_record_list.aspx.cs" Inherits="QuameLor.Web.admin.member.magazine_record_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>名字: <asp:TextBox ID="w_l_recivename" runat="server"></asp:TextBox>
                <asp:DropDownList ID="w_d_state" runat="server">
                            <asp:ListItem Value="">全部</asp:ListItem>
                            <asp:ListItem Value="0">未发</asp:ListItem>
                            <asp:ListItem Value="1">已发</asp:ListItem>
                        </asp:DropDownList>
                <asp:LinkButton ID="btnSearch" runat="server" OnClick="btnSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
