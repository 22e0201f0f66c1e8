<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模板管理" AutoEventWireup="true" CodeBehind="template.aspx.cs" Inherits="QuameLor.Web.admin.templates.template" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <script type="text/javascript">
        // 使用模板：Option=template&id=&TemPath=，页面设为默认模板后重新打开
        function DefaultTemplate(id, path) {
            if (confirm('确定使用该模板吗？')) act({ Option: 'template', id: id, TemPath: path }, reload);
        }
    </script>
    <div id="iframe_page">
        <div class="iframe_content">
            <h4>当前使用的模板</h4>
            <asp:Literal ID="Literal2" runat="server"></asp:Literal>
            <h4>可用的模板</h4>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
