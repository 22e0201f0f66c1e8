<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productbrand_list.aspx.cs" Inherits="QuameLor.Web.admin.product.productbrand_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>商品品牌管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="productbrand_edit.aspx">添加品牌</a></li>
            </ul>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
