<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="onlinesignupinfo_list.aspx.cs" Inherits="QuameLor.Web.admin.product.onlinesignupinfo_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>团购报名信息</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnList" runat="server" NavigateUrl="sendgroupbuyinfo_list.aspx">返回团购申请信息</asp:HyperLink></li>
            </ul>
            <asp:Literal ID="litInfo" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
