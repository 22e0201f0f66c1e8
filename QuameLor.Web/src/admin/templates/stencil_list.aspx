<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模板文件管理" AutoEventWireup="true" CodeBehind="stencil_list.aspx.cs" Inherits="QuameLor.Web.admin.templates.stencil_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <script type="text/javascript">
        // 文件改名：Option=EditFile&Path=当前目录&OldFileName=&NewFileName=；删除：Option=delFile&path=；回应 ok 后重新打开
        function EditFile(name) {
            var n = prompt('新文件名', name);
            if (n && n != name) act({ Option: 'EditFile', Path: document.getElementById('hfpath').value, OldFileName: name, NewFileName: n }, reload);
        }
        function DelFile(path) {
            if (confirm('确定要删除吗？')) act({ Option: 'delFile', path: path }, reload);
        }
    </script>
    <div id="iframe_page">
        <div class="iframe_content">
            <p>当前目录: <asp:Label ID="lbpath" runat="server"></asp:Label><asp:HiddenField ID="hfpath" runat="server" /></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
