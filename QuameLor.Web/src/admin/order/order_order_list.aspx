<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="订单管理" AutoEventWireup="true" CodeBehind="order_order_list.aspx.cs" Inherits="QuameLor.Web.admin.order.order_order_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript"><asp:Literal ID="script" runat="server"></asp:Literal></script>
    <script type="text/javascript">
        // 状态下拉框：所选值在该列 Option 表（上面的 orderstatus 等，末项对应值 3）里的名字 POST 给本页，
        // 回应 ok 时留下所选，否则提示并选回原状态
        function setStatus(sel, list, id, orderId) {
            var o = list.split(','), option = o[o.length - 4 + +sel.value];
            var back = function (msg) {
                alert(msg);
                for (var i = 0; i < sel.options.length; i++) if (sel.options[i].defaultSelected) sel.selectedIndex = i;
            };
            if (!option) { back('不能在此改为“' + sel.options[sel.selectedIndex].text + '”'); return; }
            post(here(), { Option: option, OId: id, OrderId: orderId }, function (t) {
                if (t != 'ok') { back('操作失败'); return; }
                for (var i = 0; i < sel.options.length; i++) sel.options[i].defaultSelected = i == sel.selectedIndex;
            });
        }
        function getOrderStatusSelect(sel, id, orderId) { setStatus(sel, orderstatus, id, orderId); }
        function getOgisticsStatusSelect(sel, id, orderId) { setStatus(sel, ogisticsstatus, id, orderId); }
        function getPaymentStatuSelect(sel, id, orderId) { setStatus(sel, paymentstatus, id, orderId); }
        function getRemitJoinModeSelect(sel, id, orderId) { setStatus(sel, remitjoinmode, id, orderId); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <asp:Panel ID="PanelTel" runat="server" Visible="False">
                订单号: <asp:TextBox ID="w_l_OrderId" runat="server"></asp:TextBox>
                用户名: <asp:TextBox ID="w_l_UserId" runat="server"></asp:TextBox>
                收货人: <asp:TextBox ID="w_l_ConsigneeName" runat="server"></asp:TextBox>
                订单类型: <asp:DropDownList ID="w_d_OrderType" runat="server"></asp:DropDownList>
                <asp:LinkButton ID="linkBtnTel" runat="server">搜索</asp:LinkButton>
            </asp:Panel>
            <p>下单日期: <input type="text" name="ShoppingDateD" data-date="起始日期" /> 至 <input type="text" name="ShoppingDateX" data-date="结束日期" />
                订单状态: <asp:DropDownList ID="w_d_OrderStatus" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                    <asp:ListItem Value="0">等待付款</asp:ListItem>
                    <asp:ListItem Value="1">已确认</asp:ListItem>
                    <asp:ListItem Value="2">已取消</asp:ListItem>
                    <asp:ListItem Value="3">交易完成</asp:ListItem>
                    <asp:ListItem Value="4">交易成功</asp:ListItem>
                    <asp:ListItem Value="5">取消交易</asp:ListItem>
                </asp:DropDownList>
                付款状态: <asp:DropDownList ID="w_d_PaymentStatus" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                    <asp:ListItem Value="0">未付款</asp:ListItem>
                    <asp:ListItem Value="1">付款</asp:ListItem>
                    <asp:ListItem Value="2">付款中</asp:ListItem>
                    <asp:ListItem Value="3">已付清</asp:ListItem>
                    <asp:ListItem Value="4">支付宝付款</asp:ListItem>
                    <asp:ListItem Value="5">已付款</asp:ListItem>
                </asp:DropDownList>
                物流状态: <asp:DropDownList ID="w_d_OgisticsStatus" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                    <asp:ListItem Value="0">未发货</asp:ListItem>
                    <asp:ListItem Value="1">配货中</asp:ListItem>
                    <asp:ListItem Value="2">已发货</asp:ListItem>
                    <asp:ListItem Value="3">物流验收成功</asp:ListItem>
                    <asp:ListItem Value="4">配货完成</asp:ListItem>
                    <asp:ListItem Value="5">已签收</asp:ListItem>
                </asp:DropDownList>
                <asp:LinkButton ID="btnOk" runat="server" OnClick="btnOk_Click">搜索</asp:LinkButton></p>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:Literal ID="ltlView" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
