<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="银行支付确认" AutoEventWireup="true" CodeBehind="order_bank_pay.aspx.cs" Inherits="QuameLor.Web.admin.order.order_bank_pay" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="hlBackList" runat="server">返回订单详情</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">确认汇款</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr><td>用户账号:</td><td><asp:Literal ID="lblUserId" runat="server"></asp:Literal></td></tr>
                <tr><td>收货人:</td><td><asp:Literal ID="lblUserName" runat="server"></asp:Literal></td></tr>
                <tr><td>订单号:</td><td><asp:Literal ID="lblOrderId" runat="server"></asp:Literal></td></tr>
                <tr><td>订单金额:</td><td><asp:Literal ID="lblMoneyCount" runat="server"></asp:Literal></td></tr>
                <tr><td>已付金额:</td><td><asp:Literal ID="lblMoneyPayed" runat="server"></asp:Literal></td></tr>
                <tr><td>汇款日期:</td><td><asp:TextBox ID="txtRemittanceDate" runat="server" data-req="汇款日期" data-date="汇款日期"></asp:TextBox></td></tr>
                <tr><td>汇款金额:</td><td><asp:TextBox ID="txtRemittanceMoney" runat="server"></asp:TextBox>
                    <asp:Panel ID="txtRemittanceMoneyTip" runat="server"></asp:Panel></td></tr>
                <tr><td>赠送点券:</td><td><asp:TextBox ID="txtPresentTick" runat="server">0</asp:TextBox>
                    <asp:Panel ID="txtPresentTickTip" runat="server"></asp:Panel></td></tr>
                <tr><td>汇款银行:</td><td><asp:DropDownList ID="ddlBankName" runat="server" data-req="汇款银行"></asp:DropDownList></td></tr>
                <tr><td>备注:</td><td><asp:TextBox ID="txtRemark" runat="server"></asp:TextBox>
                    <asp:Panel ID="txtRemarkTip" runat="server"></asp:Panel></td></tr>
                <tr><td>内部信息:</td><td><asp:TextBox ID="txtBosomNote" runat="server"></asp:TextBox>
                    <asp:Panel ID="txtBosomNoteTip" runat="server"></asp:Panel></td></tr>
                <tr><td>通知方式:</td><td><asp:CheckBoxList ID="cbxInformMode" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0">站内消息</asp:ListItem>
                    <asp:ListItem Value="1">电子邮件</asp:ListItem>
                </asp:CheckBoxList></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
