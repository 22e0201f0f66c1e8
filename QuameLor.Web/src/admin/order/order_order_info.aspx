<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="订单详情" AutoEventWireup="true" CodeBehind="order_order_info.aspx.cs" Inherits="QuameLor.Web.admin.order.order_order_info" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="order_order_list.aspx">返回订单列表</a>
                    <asp:HyperLink ID="hlModfiyOrder" runat="server" Enabled="False">修改订单</asp:HyperLink>
                    <asp:HyperLink ID="hlOrderMoney" runat="server" Enabled="False">修改价格</asp:HyperLink>
                    <asp:HyperLink ID="hlConfirmOrder" runat="server" Enabled="False">确认订单</asp:HyperLink>
                    <asp:HyperLink ID="hlDistribution" runat="server" Enabled="False">配货</asp:HyperLink>
                    <asp:HyperLink ID="hlConsignment" runat="server" Enabled="False">发货</asp:HyperLink>
                    <asp:HyperLink ID="hlReturned" runat="server" Enabled="False">退货</asp:HyperLink>
                    <asp:HyperLink ID="hlRefundment" runat="server" Enabled="False">退款</asp:HyperLink>
                    <asp:HyperLink ID="hlSign" runat="server" Enabled="False">客户签收</asp:HyperLink>
                    <asp:HyperLink ID="hlCash" runat="server" Enabled="False">现金收款</asp:HyperLink>
                    <asp:HyperLink ID="hlBankPay" runat="server" Enabled="False">银行收款</asp:HyperLink>
                    <asp:HyperLink ID="hlSquare" runat="server" Enabled="False">完成交易</asp:HyperLink>
                    <asp:HyperLink ID="hlCancelConfirm" runat="server">取消订单</asp:HyperLink>
                    <asp:Label ID="lblEarnings" runat="server"></asp:Label></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:HiddenField ID="hidOId" runat="server" />
            <table>
                <tr><td>订单号:</td><td><asp:Label ID="blOrderNo" runat="server"></asp:Label></td>
                    <td>下单时间:</td><td><asp:Label ID="lbOrderDateTime" runat="server"></asp:Label></td></tr>
                <tr><td>用户名:</td><td><asp:Label ID="lbUserName" runat="server"></asp:Label></td>
                    <td>电子邮件:</td><td><asp:Label ID="lbEmail" runat="server"></asp:Label></td></tr>
                <tr><td>订单状态:</td><td><asp:Label ID="lbOrderStatue" runat="server"></asp:Label></td>
                    <td>付款状态:</td><td><asp:Label ID="lbPayment" runat="server"></asp:Label></td></tr>
                <tr><td>物流状态:</td><td><asp:Label ID="lbLogisticsStatus" runat="server"></asp:Label></td>
                    <td>付款方式:</td><td><asp:Label ID="lbPaymentMode" runat="server"></asp:Label></td></tr>
                <tr><td>收货人:</td><td><asp:Label ID="lbConsigneeName" runat="server"></asp:Label></td>
                    <td>手机:</td><td><asp:Label ID="lbConsigneeModile" runat="server"></asp:Label></td></tr>
                <tr><td>所在地区:</td><td><asp:Label ID="lbConsigneeProvince" runat="server"></asp:Label></td>
                    <td>地址:</td><td><asp:Label ID="lbConsigneeAddress" runat="server"></asp:Label></td></tr>
                <tr><td>邮编:</td><td><asp:Label ID="lbConsigneeZip" runat="server"></asp:Label></td>
                    <td>电话:</td><td><asp:Label ID="lbConsigneeTel" runat="server"></asp:Label></td></tr>
                <tr><td>送货时间:</td><td><asp:Label ID="lbSaleUserType" runat="server"></asp:Label></td>
                    <td>配送方式:</td><td><asp:Label ID="lbDeliveryMode" runat="server"></asp:Label></td></tr>
                <tr><td>发票:</td><td><asp:Label ID="lbInvoice" runat="server"></asp:Label></td>
                    <td>发票抬头/内容:</td><td><asp:Label ID="lbSaleUserID" runat="server"></asp:Label> <asp:Label ID="lbBusinessmanID" runat="server"></asp:Label></td></tr>
                <tr><td>商品总额:</td><td><asp:Label ID="lbOrderTotalSumPrice" runat="server"></asp:Label></td>
                    <td>运费:</td><td><asp:Label ID="lbCarriage" runat="server"></asp:Label></td></tr>
                <tr><td>订单总额:</td><td><asp:Label ID="lbOrderTotalPrice" runat="server"></asp:Label></td>
                    <td>应付金额:</td><td><asp:Literal ID="litMoney" runat="server"></asp:Literal>
                        <asp:DropDownList ID="drOption" runat="server" Visible="False">
                            <asp:ListItem Value="=">改为</asp:ListItem>
                            <asp:ListItem Value="+">加</asp:ListItem>
                            <asp:ListItem Value="-">减</asp:ListItem>
                        </asp:DropDownList>
                        <asp:TextBox ID="txtMoney" runat="server" Visible="False" data-num="价格"></asp:TextBox>
                        <asp:Button ID="butUpMoney" runat="server" Text="修改价格" Visible="False" OnClick="butUpMoney_Click" OnClientClick="return CheckForm()" /></td></tr>
                <tr><td>使用积分:</td><td><asp:Label ID="lbParvalueAndInte" runat="server"></asp:Label></td>
                    <td>备注:</td><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
            </table>
            <asp:HiddenField ID="hfFromWhere" runat="server" />
            <asp:Panel ID="pan" runat="server" Visible="False">
                来源: <asp:Label ID="lblFromWhere" runat="server"></asp:Label>
                返利金额: <asp:Label ID="lblRebateMoney" runat="server"></asp:Label>
                返利状态: <asp:Label ID="lblRebateStatus" runat="server"></asp:Label>
                完成时间: <asp:Label ID="lblSuccessTime" runat="server"></asp:Label>
                返利天数: <asp:Label ID="lblEarningsTime" runat="server"></asp:Label>
                返利时间: <asp:Label ID="lblRebateTime" runat="server"></asp:Label>
            </asp:Panel>
            <h4>订单商品</h4>
            <asp:Literal ID="litData" runat="server"></asp:Literal>
            <h4>付款记录</h4>
            <asp:Literal ID="lblMoneyList" runat="server"></asp:Literal>
            <h4>发货记录</h4>
            <asp:Literal ID="lblConsignList" runat="server"></asp:Literal>
            <h4>操作记录</h4>
            <asp:Literal ID="lblOrderOptionList" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
