<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="websource.aspx.cs" Inherits="QuameLor.Web.websource.websource" %>
<html>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
