<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="会员银行汇款" AutoEventWireup="true" CodeBehind="member_bank_remit.aspx.cs" Inherits="QuameLor.Web.admin.member.member_bank_remit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="member_list.aspx">返回会员管理</a><asp:LinkButton ID="lbSave" runat="server" OnClick="lbSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr><td>用户账号:</td><td><asp:Literal ID="lblUserId" runat="server"></asp:Literal></td></tr>
                <tr><td>会员等级:</td><td><asp:Literal ID="lblGroupName" runat="server"></asp:Literal></td></tr>
                <tr><td>资金余额:</td><td><asp:Literal ID="lblCapital" runat="server"></asp:Literal></td></tr>
                <tr><td>点券:</td><td><asp:Literal ID="lblCoupons" runat="server"></asp:Literal></td></tr>
                <tr><td>积分:</td><td><asp:Literal ID="lblPoints" runat="server"></asp:Literal></td></tr>
                <tr><td>剩余有效天数:</td><td><asp:Literal ID="lblPeriodOfValidity" runat="server"></asp:Literal></td></tr>
                <tr><td>汇款日期:</td><td><asp:TextBox ID="txtEndDate" runat="server"></asp:TextBox></td></tr>
                <tr><td>汇款金额:</td><td><asp:TextBox ID="txtMoney" runat="server"></asp:TextBox>
                    <asp:Panel ID="txtMoneyTip" runat="server"></asp:Panel></td></tr>
                <tr><td>赠送点券:</td><td><asp:CheckBox ID="cbxSendCoupons" runat="server" Text="赠送" />
                    <asp:TextBox ID="txtCoupons" runat="server">0</asp:TextBox>
                    <asp:Panel ID="txtCouponsTip" runat="server"></asp:Panel></td></tr>
                <tr><td>汇款银行:</td><td><asp:DropDownList ID="ddlBankType" runat="server" data-req="汇款银行"></asp:DropDownList></td></tr>
                <tr><td>账户变动:</td><td><asp:DropDownList ID="ddlState" runat="server">
                    <asp:ListItem Value="0" Selected="True">账户增加</asp:ListItem>
                    <asp:ListItem Value="1">账户减少</asp:ListItem>
                </asp:DropDownList></td></tr>
                <tr><td>备注:</td><td><asp:TextBox ID="txtRemark" runat="server"></asp:TextBox></td></tr>
                <tr><td>内部记录:</td><td><asp:TextBox ID="txtRcord" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
