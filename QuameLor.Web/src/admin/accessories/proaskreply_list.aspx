<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="咨询回复管理" AutoEventWireup="true" CodeBehind="proaskreply_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.proaskreply_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="proask_list.aspx">返回商品咨询管理</a></li>
            </ul>
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
            <p>回复内容:</p>
            <asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine"></asp:TextBox>
            <asp:Panel ID="txtBodyTip" runat="server"></asp:Panel>
            <asp:Button ID="btnOk" runat="server" Text="提交回复" OnClick="btnOk_Click" />
        </div>
    </div>
</asp:Content>
