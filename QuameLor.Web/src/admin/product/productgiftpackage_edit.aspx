<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="礼品包" AutoEventWireup="true" CodeBehind="productgiftpackage_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.productgiftpackage_edit" %>

<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 礼品包商品 Groupid：选择窗口填回 giftId/giftName，加入列表；保存时列表里的全部商品随表单提交
        function AddGift() {
            var s = document.getElementById('Groupid'), id = document.getElementById('giftId').value;
            if (id != '' && !s.querySelector('option[value="' + id + '"]')) s.appendChild(new Option(document.getElementById('giftName').value, id));
        }

        function DelGift() {
            var s = document.getElementById('Groupid');
            for (var i = s.options.length - 1; i >= 0; i--) if (s.options[i].selected) s.remove(i);
        }

        window.onload = function () {
            document.forms[0].onsubmit = function () {
                var o = document.getElementById('Groupid').options;
                for (var i = 0; i < o.length; i++) o[i].selected = true;
            };
        };
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_giftpackage_list.aspx">返回礼品包管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>礼品包名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>类型:</td>
                    <td><asp:RadioButtonList ID="rbl_gift" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="rbl_gift_SelectedIndexChanged">
                            <asp:ListItem Value="0" Selected="True">商品套装</asp:ListItem>
                            <asp:ListItem Value="1">满额赠送</asp:ListItem>
                            <asp:ListItem Value="3">特价礼包</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr id="giftprc3" runat="server">
                    <td>价格:</td>
                    <td><asp:TextBox ID="txtPrice" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtPriceTip" runat="server"></asp:Panel></td>
                </tr>
                <tr id="giftprc2" runat="server">
                    <td>赠送金额:</td>
                    <td><asp:TextBox ID="txtGift" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtGiftTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>礼品包商品:</td>
                    <td><select id="Groupid" name="Groupid" multiple="multiple" size="6"><asp:Literal ID="ltRelatingProduct" runat="server"></asp:Literal></select>
                        <input type="button" value="移除" onclick="DelGift()" /><br />
                        <input id="giftName" readonly="readonly" /><input type="hidden" id="giftId" />
                        <input type="button" value="选择商品" onclick="Pick('../include/selproductinfo.aspx', 'giftId', 'giftName')" />
                        <input type="button" value="加入礼品包" onclick="AddGift()" /></td>
                </tr>
                <tr>
                    <td>是否可用:</td>
                    <td><asp:RadioButtonList ID="radState" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">可用</asp:ListItem>
                            <asp:ListItem Value="0">不可用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>介绍:</td>
                    <td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine"></asp:TextBox>
                        <asp:Panel ID="txtNotesTip" runat="server"></asp:Panel></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
