<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="现金支付确认" AutoEventWireup="true" CodeBehind="order_cash_pay.aspx.cs" Inherits="QuameLor.Web.admin.order.order_cash_pay" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="hlBack" runat="server">返回订单详情</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">确认收款</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr><td>用户账号:</td><td><asp:Literal ID="lblUserId" runat="server"></asp:Literal></td></tr>
                <tr><td>收货人:</td><td><asp:Literal ID="lblUserName" runat="server"></asp:Literal></td></tr>
                <tr><td>订单号:</td><td><asp:Literal ID="lblOrderId" runat="server"></asp:Literal></td></tr>
                <tr><td>付款方式:</td><td><asp:RadioButtonList ID="rdPayTyep" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem>货到付款</asp:ListItem>
                    <asp:ListItem>银行汇款</asp:ListItem>
                    <asp:ListItem>邮政汇款</asp:ListItem>
                </asp:RadioButtonList></td></tr>
                <tr><td>应收金额:</td><td><asp:Literal ID="lblMoneyCount" runat="server"></asp:Literal></td></tr>
                <tr><td>收款日期:</td><td><asp:TextBox ID="txtGatheringDate" runat="server" data-req="收款日期" data-date="收款日期"></asp:TextBox></td></tr>
                <tr><td>收款金额:</td><td><asp:TextBox ID="txtGatheringMoney" runat="server"></asp:TextBox>
                    <asp:Panel ID="txtGatheringMoneyTip" runat="server"></asp:Panel></td></tr>
                <tr><td>备注:</td><td><asp:TextBox ID="txtRemark" runat="server"></asp:TextBox>
                    <asp:Panel ID="txtRemarkTip" runat="server"></asp:Panel></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
