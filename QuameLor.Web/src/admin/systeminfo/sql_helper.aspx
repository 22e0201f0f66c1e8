<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="执行SQL语句" AutoEventWireup="true" CodeBehind="sql_helper.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.sql_helper" ValidateRequest="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <input type="hidden" name="shoppassed" value="1" />
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click">执行SQL语句</asp:LinkButton>
                    <asp:LinkButton ID="btnSaveIni" runat="server" OnClick="btnSaveIni_Click">还原到安装时的数据库</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False" CssClass="actionErr">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:TextBox ID="txtSql" runat="server" TextMode="MultiLine" Rows="15" Columns="100"></asp:TextBox>
        </div>
    </div>
</asp:Content>
