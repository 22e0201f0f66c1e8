<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product_import.aspx.cs" Inherits="QuameLor.Web.admin.product.product_import" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>导入商品</title>
</head>
<body>
    <form runat="server" enctype="multipart/form-data">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_list.aspx">返回商品管理</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">导入商品</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <p>Excel 文件（Sheet1）: <input type="file" id="fuExcecl" runat="server" /></p>
        </div>
    </div>
    </form>
</body>
</html>
