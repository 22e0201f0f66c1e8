<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="编辑模板文件" AutoEventWireup="true" CodeBehind="stencil_edit.aspx.cs" Inherits="QuameLor.Web.admin.templates.stencil_edit" ValidateRequest="false" %>

<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <input type="hidden" name="shoppassed" value="1" />
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server">返回模板文件管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存模板</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <p><asp:DropDownList ID="ddlSpecialnessTag" runat="server"></asp:DropDownList>
                <asp:DropDownList ID="ddlPathTag" runat="server"></asp:DropDownList></p>
            <FCKeditorV2:FCKeditor ID="txtContent" runat="server" />
        </div>
    </div>
</asp:Content>
