<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="地区设置" AutoEventWireup="true" CodeBehind="area_setting.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.area_setting" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <p><asp:Literal ID="tool" runat="server"></asp:Literal></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
