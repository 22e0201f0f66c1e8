<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPwdStep3.aspx.cs" Inherits="QuameLor.Web.membercenter.GetPwdStep3" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>设置新密码</title></head>
<body>
<form id="form1" runat="server">
<p>新密码：<input type="password" name="txtRePwd1" /></p>
<p>确认新密码：<input type="password" name="txtRePwd2" /></p>
<asp:Button ID="btnSave" runat="server" Text="保存" />
</form>
</body>
</html>
