<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="order_order_TelSend.aspx.cs" Inherits="QuameLor.Web.admin.order.order_order_TelSend" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <ul id="menu_tab">
        <li><asp:Literal ID="litback" runat="server"></asp:Literal>
            <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存数据</asp:LinkButton></li>
    </ul>
    <asp:Panel ID="pnlMsg" runat="server" Visible="False">
        <h4>操作提示：</h4>
        <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
    </asp:Panel>
    <table>
        <tr><td>订单号:</td><td><asp:Label ID="blOrderNo" runat="server"></asp:Label></td>
            <td>下单时间:</td><td><asp:Label ID="lbOrderDateTime" runat="server"></asp:Label></td></tr>
        <tr><td>用户名:</td><td><asp:Label ID="lbUserName" runat="server"></asp:Label></td>
            <td>电子邮件:</td><td><asp:Label ID="lbEmail" runat="server"></asp:Label></td></tr>
        <tr><td>订单状态:</td><td><asp:Label ID="lbOrderStatue" runat="server"></asp:Label></td>
            <td>付款状态:</td><td><asp:Label ID="lbPayment" runat="server"></asp:Label></td></tr>
        <tr><td>物流状态:</td><td><asp:Label ID="lbLogisticsStatus" runat="server"></asp:Label></td>
            <td>付款方式:</td><td><asp:DropDownList ID="ddlPayMent" runat="server"></asp:DropDownList></td></tr>
        <tr><td>收货人:</td><td><asp:TextBox ID="txtConsigneeName" runat="server"></asp:TextBox></td>
            <td>手机:</td><td><asp:TextBox ID="txtConsigneeModile" runat="server"></asp:TextBox></td></tr>
        <tr><td>所在地区:</td><td colspan="3"><asp:DropDownList ID="ddlProvince" runat="server"></asp:DropDownList>
            <asp:DropDownList ID="ddlCity" runat="server"></asp:DropDownList>
            <asp:DropDownList ID="ddlBorough" runat="server"></asp:DropDownList></td></tr>
        <tr><td>地址:</td><td><asp:TextBox ID="txtConsigneeAddress" runat="server"></asp:TextBox></td>
            <td>邮编:</td><td><asp:TextBox ID="txtConsigneeZip" runat="server"></asp:TextBox></td></tr>
        <tr><td>电话:</td><td><asp:TextBox ID="txtConsigneeTel" runat="server"></asp:TextBox></td>
            <td>送货时间:</td><td><asp:Label ID="lbSaleUserType" runat="server"></asp:Label>
                <asp:DropDownList ID="drSaleUserType" runat="server">
                    <asp:ListItem Value="0">工作日、双休日与假日均可送货</asp:ListItem>
                    <asp:ListItem Value="1">只有双休日、假日送货（工作日不用送货）</asp:ListItem>
                    <asp:ListItem Value="2">只有工作日送货（双休日、假日不用送）</asp:ListItem>
                    <asp:ListItem Value="3">学校地址（该地址白天没人，请尽量安排其他时间送货）</asp:ListItem>
                </asp:DropDownList></td></tr>
        <tr><td>配送方式:</td><td><asp:Label ID="lbDeliver" runat="server"></asp:Label>
                <asp:DropDownList ID="ddlDeliver" runat="server"></asp:DropDownList></td>
            <td>发票:</td><td><asp:RadioButtonList ID="rdInvoice" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0">否</asp:ListItem>
                    <asp:ListItem Value="1">是</asp:ListItem>
                </asp:RadioButtonList>
                <asp:TextBox ID="txtSaleUserID" runat="server"></asp:TextBox>
                <asp:TextBox ID="txtBusinessmanID" runat="server"></asp:TextBox></td></tr>
        <tr><td>商品总额:</td><td><asp:Label ID="lbOrderTotalSumPrice" runat="server"></asp:Label></td>
            <td>运费:</td><td><asp:Label ID="lbCarriage" runat="server"></asp:Label></td></tr>
        <tr><td>订单总额:</td><td><asp:Label ID="lbOrderTotalPrice" runat="server"></asp:Label></td>
            <td>应付金额:</td><td><asp:Literal ID="litMoney" runat="server"></asp:Literal></td></tr>
        <tr><td>使用积分:</td><td><asp:Label ID="lbParvalueAndInte" runat="server"></asp:Label></td>
            <td>备注:</td><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
    </table>
    <script type="text/javascript"><asp:Literal ID="lblScript" runat="server"></asp:Literal></script>
    <h4>订单商品</h4>
    <asp:Literal ID="litData" runat="server"></asp:Literal>
    <asp:Literal ID="lblMoneyList" runat="server"></asp:Literal>
    <asp:Literal ID="lblConsignList" runat="server"></asp:Literal>
    <asp:Literal ID="lblTransList" runat="server"></asp:Literal>
</asp:Content>
