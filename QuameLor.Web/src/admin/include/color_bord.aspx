<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="color_bord.aspx.cs" Inherits="QuameLor.Web.admin.include.color_bord" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>选择颜色</title>
    <script type="text/javascript" src="/admin/js/admin.js"></script>
</head>
<body>
    <h4>选择颜色</h4>
    <p>双击一种颜色，或选中后点确定</p>
    <div>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('红色','红色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#ff0000"></span>红色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('橙色','橙色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#ffa500"></span>橙色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('黄色','黄色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#ffff00"></span>黄色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('绿色','绿色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#008000"></span>绿色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('青色','青色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#00ffff"></span>青色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('蓝色','蓝色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#0000ff"></span>蓝色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('紫色','紫色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#800080"></span>紫色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('粉色','粉色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#ffc0cb"></span>粉色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('棕色','棕色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#a52a2a"></span>棕色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('灰色','灰色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#808080"></span>灰色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('黑色','黑色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#000000"></span>黑色</span>
        <span style="display:inline-block;width:5em;padding:4px;text-align:center;cursor:pointer" onclick="SelectLable(this);sFiles('白色','白色')" ondblclick="ReturnValue()"><span style="display:block;height:2em;border:1px solid #999;background:#ffffff"></span>白色</span>
    </div>
    <p><input type="button" value="确定" onclick="ReturnValue()" /></p>
</body>
</html>
