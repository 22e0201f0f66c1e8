<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品尺码" AutoEventWireup="true" CodeBehind="size_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.size_edit" %>

<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 选了分类后取它的尺码表（POST cid，回应尺码下拉框和各尺码属性的输入框）
        function SizeForm(cid) {
            post(here(), { cid: cid }, function (t) {
                var box = document.getElementById('nameValue'), h = document.getElementById('txtNameValue');
                box.innerHTML = t;
                box.appendChild(h);
                h.value = '';
            });
        }

        // 保存前把尺码表写入 txtNameValue："尺码,值,值…"
        function setNameValue() {
            var row = document.querySelector('#nameValue tbody tr');
            if (!row) return;
            var s = row.querySelector('select'), v = [s ? s.value : row.cells[0].textContent], inputs = row.querySelectorAll('input');
            for (var i = 0; i < inputs.length; i++) v.push(inputs[i].value.replace(/[,;|]/g, ''));
            document.getElementById('txtNameValue').value = v.join(',');
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="size_list.aspx">返回商品尺码管理</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>商品分类:</td>
                    <td><select id="cat_id" name="cat_id" onchange="SizeForm(this.value)"><option value="<%: Request.QueryString["cid"] %>"></option></select>
                        <script type="text/javascript">ClassOptions(document.getElementById('cat_id'), '<%: Request.QueryString["cid"] %>');</script>
                        <asp:Panel ID="txtCidTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>尺码大小值:</td>
                    <td id="nameValue"><asp:Literal ID="txtName" runat="server"></asp:Literal>
                        <asp:HiddenField ID="txtNameValue" runat="server" /></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10" data-req="排序" data-int="排序">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否可用:</td>
                    <td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">可用</asp:ListItem>
                            <asp:ListItem Value="0">不可用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
