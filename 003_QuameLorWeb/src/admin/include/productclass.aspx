<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="productclass.cs" Inherits="QuameLor.Web.admin.include.productclass" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择商品分类</title>
</head>
<body>
    <h4>选择商品分类</h4>
</body>
</html>
