<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selarea.aspx.cs" Inherits="QuameLor.Web.admin.include.selarea" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择区域</title>
    <script type="text/javascript" src="/admin/js/admin.js"></script>
</head>
<body>
    <h4>选择区域</h4>
    <p>选好省、市、区后点确定，不选为全部</p>
    <select id="province" onchange="GetCity('city', this.value)"></select>
    <select id="city" onchange="GetCity('borough', this.value)"></select>
    <select id="borough"></select>
    <select id="area" style="display:none"><option value="0">全部</option></select>
    <p><input type="button" value="确定" onclick="PickArea()" /></p>
    <script type="text/javascript">
        GetCity('province', '0');
        GetCity('city', '');

        // 填回最后选中的一级；都没选时为全部（0）
        function PickArea() {
            var ids = ['borough', 'city', 'province', 'area'];
            for (var i = 0; i < ids.length; i++) {
                var s = document.getElementById(ids[i]);
                if (s.value != '') { PickOption(s); return; }
            }
        }
    </script>
</body>
</html>
