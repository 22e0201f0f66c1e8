<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="md5_pay.aspx.cs" Inherits="tenpaymd5.md5_pay" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>财付通支付</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="labErrmsg" runat="server" />
</form>
</body>
</html>
