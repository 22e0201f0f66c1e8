<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="question_log.aspx.cs" Inherits="QuameLor.Web.admin.accessories.question_log" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>投票记录</title>
</head>
<body>
    <form runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="questionnaire_list.aspx">返回调查问卷管理</a></li>
            </ul>
            <table>
                <asp:Label ID="lblLog" runat="server"></asp:Label>
            </table>
            <asp:Button ID="btnSubmit" runat="server" Text="清空投票结果" OnClick="btnSubmit_Click" />
        </div>
    </div>
    </form>
</body>
</html>
