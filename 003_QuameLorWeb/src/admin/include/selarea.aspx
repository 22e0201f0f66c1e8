<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selarea.aspx.cs" Inherits="QuameLor.Web.admin.include.selarea" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择区域</title>
</head>
<body>
    <h4>选择区域</h4>
</body>
</html>
