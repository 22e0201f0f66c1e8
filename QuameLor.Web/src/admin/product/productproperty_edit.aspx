<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品属性管理" AutoEventWireup="true" CodeBehind="productproperty_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.productproperty_edit" ValidateRequest="false" %>

<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 第二个类型列表：选中的类型填入属性类型，多行文本和编辑器类型（4、5）没有数据范围，隐藏该行
        function showdiv() {
            var t = document.getElementById('sltype').value;
            document.getElementById('ddlType').value = t;
            document.getElementById('trDatavalue').style.display = t == '4' || t == '5' ? 'none' : '';
        }

        // Mono 的多行 TextBox 在文字前写出缩进（一个 Tab），去掉它，免得每次保存都加在第一个值前
        document.addEventListener('DOMContentLoaded', function () {
            var box = document.getElementById('txtDataValue');
            box.value = box.value.replace(/^\t/, '');
        });
    </script>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="productproperty_list.aspx">返回商品属性管理</asp:HyperLink><asp:LinkButton ID="LinkButton1" runat="server" CssClass="actionBtn add_btn" OnClick="LinkButton1_Click" ValidationGroup="btnSubmit">保存数据</asp:LinkButton></li>
                <li class="hr_line"></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" CssClass="msgSussece" Visible="False">
                <h4>
                    操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>

            </asp:Panel>
            <table class="toptable">
                <tr>
                    <th class="tdbg">
                        <p class="titiletext">设置属性基本信息</p>
                    </th>
                </tr>
                <tr>
                    <td valign="top" class="tdbg">
                        <table cellspacing="1" cellpadding="1" width="100%" class="tableframe_gray">
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    父类ID:
                                </td>
                                <td>
                                    <asp:HiddenField ID="hfcid" runat="server" Value="0" />
                                    <input id="className" readonly="readonly" value="<%: ProductClassName(hfcid.Value) %>" />
                                    <input type="button" value="选择" onclick="Pick('../include/productclass.aspx', 'hfcid', 'className')" />&nbsp;&nbsp;(商品添加时加载父类和板类的属性为：当前类的父类ID，如:NULL,8; 取值NULL,0,8等)
                                    <asp:Panel ID="txtProductClassTip" runat="server">
                                    </asp:Panel>
                                </td>
                            </tr>
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    属性名称:
                                </td>
                                <td width="80%">
                                    <asp:TextBox ID="txtName" runat="server" CssClass="input" MaxLength="20" Width="300px"></asp:TextBox>
                                    <asp:Panel ID="txtNameTip" runat="server">
                                    </asp:Panel>
                                </td>
                            </tr>
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    属性类型:
                                </td>
                                <td width="80%">
                                    <asp:DropDownList ID="ddlType" name="类型" runat="server">
                                        <asp:ListItem Value="0" Selected="True" >输入框类型&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="1" >单行文本类型&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="2" >单选类型&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="3" >多选类型&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="4" >多行文本类型&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="5" >编辑器类型&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                    </asp:DropDownList>&nbsp;&nbsp;(如单选类型值：绿色,红色,蓝色)
                                    <select id="sltype" onchange="showdiv();">
                                    <option value="0">输入框类型</option>
                                    <option value="1">单行文本类型</option>
                                    <option value="2" >单选类型</option>
                                    <option value="3" >多选类型</option>
                                    <option value="4" >多行文本类型</option>
                                    <option value="5" >编辑器类型</option>
                                    </select>
                                </td>
                            </tr>
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    是否必填:
                                </td>
                                <td>
                                    <asp:RadioButtonList ID="rdolstIsRequire" runat="server" RepeatDirection="Horizontal">
                                        <asp:ListItem Selected="True" Value="0">选填&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="1">必填&nbsp;&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                    </asp:RadioButtonList>
                                </td>
                            </tr>
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    属性状态：
                                </td>
                                <td>
                                    <asp:RadioButtonList ID="rdolstState" runat="server" RepeatDirection="Horizontal">
                                        <asp:ListItem Selected="True" Value="1">显示&nbsp;&nbsp;&nbsp;</asp:ListItem>
                                        <asp:ListItem Value="0">不显示&nbsp;</asp:ListItem>
                                    </asp:RadioButtonList>
                                </td>
                            </tr>
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    是否搜索条件
                                </td>
                                <td>
                                    <asp:Panel ID="fuBrandImagesTip" runat="server">
                                    </asp:Panel>
                                </td>
                            </tr>
                            <tr>
                                <td width="20%" height="30" align="right" class="tdbg">
                                    显示顺序:
                                </td>
                                <td>
                                    <asp:TextBox ID="txtSort" runat="server" CssClass="input" MaxLength="10" Width="50px">0</asp:TextBox>
                                    <asp:Panel ID="txtSortTip" runat="server">
                                    </asp:Panel>
                                </td>
                            </tr>
                            <tr runat="server" id="trDatavalue">
                                <td width="20%" height="30" align="right" class="tdbg">
                                    属性数据范围:
                                </td>
                                <td>
                                    <asp:TextBox ID="txtDataValue" runat="server" CssClass="input" MaxLength="255" Width="300px" TextMode="MultiLine" Rows="5"></asp:TextBox>
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
