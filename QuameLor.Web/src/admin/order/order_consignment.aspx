<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="订单发货" AutoEventWireup="true" CodeBehind="order_consignment.aspx.cs" Inherits="QuameLor.Web.admin.order.order_consignment" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="hlBack" runat="server">返回订单详情</asp:HyperLink>
                    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">确认发货</asp:LinkButton></li>
            </ul>
            <table>
                <tr><td>订单号:</td><td><asp:Literal ID="lblOrderId" runat="server"></asp:Literal></td></tr>
                <tr><td>用户账号:</td><td><asp:Literal ID="lblUserId" runat="server"></asp:Literal></td></tr>
                <tr><td>收货人:</td><td><asp:Literal ID="lblUserName" runat="server"></asp:Literal></td></tr>
                <tr><td>地址:</td><td><asp:Literal ID="lblAddress" runat="server"></asp:Literal></td></tr>
                <tr><td>物流状态:</td><td><asp:Literal ID="lblLogisticsStatus" runat="server"></asp:Literal></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
