<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product_giftpackage.aspx.cs" Inherits="QuameLor.Web.admin.product.product_giftpackage" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>赠品管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <asp:Literal ID="lblList" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
