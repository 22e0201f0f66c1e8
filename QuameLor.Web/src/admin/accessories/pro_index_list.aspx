<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="目录索取管理" AutoEventWireup="true" CodeBehind="pro_index_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.pro_index_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>用户名称: <asp:TextBox ID="w_l_recivename" runat="server"></asp:TextBox>
                <asp:DropDownList ID="w_d_state" runat="server">
                            <asp:ListItem Value="">全部</asp:ListItem>
                            <asp:ListItem Value="0">未发</asp:ListItem>
                            <asp:ListItem Value="1">已发</asp:ListItem>
                        </asp:DropDownList>
                <asp:LinkButton ID="lbtnSearch" runat="server" OnClick="lbtnSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
