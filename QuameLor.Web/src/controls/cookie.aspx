<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cookie.aspx.cs" Inherits="QuameLor.Web.controls.cookie" %>
<html>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
