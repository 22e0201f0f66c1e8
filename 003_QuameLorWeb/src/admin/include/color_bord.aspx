<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="color_bord.aspx.cs" Inherits="QuameLor.Web.admin.include.color_bord" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择颜色</title>
</head>
<body>
    <h4>选择颜色</h4>
</body>
</html>
