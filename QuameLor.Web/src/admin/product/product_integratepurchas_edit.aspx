<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="团购" AutoEventWireup="true" CodeBehind="product_integratepurchas_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.product_integratepurchas_edit" %>

<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 阶梯价格的第二级起：每级一行 数量 txtwsl、价格 txtwjg，Conut 为级数。
        // 按钮加一行；打开已有团购时代码调用一次（不带参数），填回第二级起的各级
        function StrAdd1(add) {
            var c = document.getElementsByName('Conut')[0];
            var n = '<%= HttpUtility.JavaScriptStringEncode(strmm) %>'.split(','), p = '<%= HttpUtility.JavaScriptStringEncode(strqq) %>'.split(',');
            for (var i = +c.value; i < n.length || add; i++, add = false) {
                var row = document.createElement('p');
                row.innerHTML = '数量 <input name="txtwsl" data-req="数量" data-int="数量" /> 价格 <input name="txtwjg" data-req="价格" data-num="价格" />';
                row.children[0].value = n[i] || '';
                row.children[1].value = p[i] || '';
                document.getElementById('steps').appendChild(row);
                c.value = i + 1;
            }
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_integratepurchas_list.aspx">返回团购管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>团购商品:</td>
                    <td><asp:TextBox ID="txtProductName" runat="server"></asp:TextBox>
                        <asp:HiddenField ID="hfid" runat="server" />
                        <span id="showClassTF" runat="server"><input type="button" value="选择" onclick="Pick('../include/selproductinfo.aspx?w_s_pro_Designation=3', 'hfid', 'txtProductName')" /></span>
                        <asp:Panel ID="txtProductNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>开始日期:</td>
                    <td><asp:TextBox ID="txtStartTime" runat="server" data-date="开始日期"></asp:TextBox>
                        <asp:Panel ID="txtStartTimeTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>截止日期:</td>
                    <td><asp:TextBox ID="txtEndTime" runat="server" data-date="截止日期"></asp:TextBox>
                        <asp:Panel ID="txtEndTimeTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>保证金:</td>
                    <td><asp:TextBox ID="txtDeposit" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtDepositTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>团购数量:</td>
                    <td><asp:TextBox ID="txtCount" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCountTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>赠送积分:</td>
                    <td><asp:TextBox ID="txtDonateIntegral" runat="server" data-req="赠送积分" data-num="赠送积分">0</asp:TextBox></td>
                </tr>
                <tr>
                    <td>阶梯价格:</td>
                    <td id="steps"><input type="hidden" name="Conut" value="1" />
                        <p>数量 <asp:TextBox ID="txtsl" runat="server" data-req="数量" data-int="数量"></asp:TextBox>
                        价格 <asp:TextBox ID="txtjg" runat="server" data-req="价格" data-int="价格"></asp:TextBox>
                        <input type="button" value="再加一级" onclick="StrAdd1(true)" />
                        <asp:Label ID="Label1" runat="server"></asp:Label></p></td>
                </tr>
                <tr>
                    <td>团购说明:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
