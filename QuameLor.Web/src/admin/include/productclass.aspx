<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productclass.cs" Inherits="QuameLor.Web.admin.include.productclass" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择商品分类</title>
    <script type="text/javascript" src="/admin/js/admin.js"></script>
</head>
<body>
    <h4>选择商品分类</h4>
    <p>双击一项，或选中后点确定</p>
    <select id="cid" size="20" ondblclick="PickOption(this)"></select>
    <p><input type="button" value="确定" onclick="PickOption(document.getElementById('cid'))" /></p>
    <script type="text/javascript">ClassOptions(document.getElementById('cid'));</script>
</body>
</html>
