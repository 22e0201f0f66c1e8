<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="question_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.question_list" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>问卷题目管理</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="questionnaire_list.aspx">返回调查问卷管理</a></li>
            </ul>
            <p>问题: <asp:TextBox ID="w_l_questionContent" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbSearch" runat="server" OnClick="btnSelect_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="LitQuestion" runat="server"></asp:Literal>
        </div>
    </div>
    </form>
</body>
</html>
