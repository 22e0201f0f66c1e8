<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品评论管理" AutoEventWireup="true" CodeBehind="proComment_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.proComment_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p>商品名: <asp:TextBox ID="w_l_proName" runat="server"></asp:TextBox>
                评论人: <asp:TextBox ID="w_l_userid" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbtnSearch" runat="server" OnClick="lbtnSearch_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
