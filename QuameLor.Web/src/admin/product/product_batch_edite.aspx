<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" AutoEventWireup="true" CodeBehind="product_batch_edite.aspx.cs" Inherits="QuameLor.Web.admin.product.product_batch_edite" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <ul id="menu_tab">
        <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_list.aspx">返回商品管理</asp:HyperLink></li>
    </ul>
    <asp:Panel ID="pnlMsg" runat="server" Visible="False">
        <h4>操作提示：</h4>
        <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
    </asp:Panel>
    <p>选择要修改的项目:</p>
    <asp:CheckBoxList ID="cbxItemList" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="cbxItemList_SelectedIndexChanged">
        <asp:ListItem>销售区域</asp:ListItem>
        <asp:ListItem>计量单位</asp:ListItem>
        <asp:ListItem>商品型号</asp:ListItem>
        <asp:ListItem>关键字</asp:ListItem>
        <asp:ListItem>购买方式</asp:ListItem>
        <asp:ListItem>商品货号</asp:ListItem>
        <asp:ListItem>会员价格</asp:ListItem>
        <asp:ListItem>赠送积分</asp:ListItem>
        <asp:ListItem>商品状态</asp:ListItem>
        <asp:ListItem>商品类型</asp:ListItem>
        <asp:ListItem>库存</asp:ListItem>
        <asp:ListItem>查看次数</asp:ListItem>
        <asp:ListItem>上架时间</asp:ListItem>
        <asp:ListItem>上架数量</asp:ListItem>
        <asp:ListItem>允许评论</asp:ListItem>
    </asp:CheckBoxList>
    <asp:Panel ID="pnlItem0" runat="server" Visible="False">
        销售区域: <asp:TextBox ID="txtArea" runat="server">全部</asp:TextBox>
        <asp:HiddenField ID="hfid" runat="server" Value="0" />
        <span id="showClassTF" runat="server"><input type="button" value="选择" onclick="Pick('../include/selarea.aspx', 'hfid', 'txtArea')" /></span>
    </asp:Panel>
    <asp:Panel ID="pnlItem1" runat="server" Visible="False">
        计量单位: <asp:DropDownList ID="ddlProUnit" runat="server"></asp:DropDownList>
    </asp:Panel>
    <asp:Panel ID="pnlItem2" runat="server" Visible="False">
        商品型号: <asp:TextBox ID="txtModel" runat="server"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem3" runat="server" Visible="False">
        关键字: <asp:TextBox ID="txtKey" runat="server"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem4" runat="server" Visible="False">
        购买方式: <asp:DropDownList ID="ddlSaleType" runat="server">
            <asp:ListItem Value="0">不修改</asp:ListItem>
            <asp:ListItem Value="1">现金购买</asp:ListItem>
            <asp:ListItem Value="2">积分购买</asp:ListItem>
            <asp:ListItem Value="3">现金或积分购买</asp:ListItem>
        </asp:DropDownList>
        <table>
            <tr id="trShopPrice" runat="server"><td>商城价:</td><td><asp:TextBox ID="txtShopPrice" runat="server" data-num="商城价"></asp:TextBox></td></tr>
            <tr id="trIntegral" runat="server"><td>积分价:</td><td><asp:TextBox ID="txtIntegral" runat="server" data-num="积分价"></asp:TextBox></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="pnlItem5" runat="server" Visible="False">
        商品货号: <asp:TextBox ID="txtNo" runat="server"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem6" runat="server" Visible="False">
        <table><asp:Literal ID="lblMemberRank" runat="server"></asp:Literal></table>
    </asp:Panel>
    <asp:Panel ID="pnlItem7" runat="server" Visible="False">
        赠送积分: <asp:TextBox ID="txtDonateInteg" runat="server" data-num="赠送积分"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem8" runat="server" Visible="False">
        商品状态: <asp:CheckBoxList ID="chklstState" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem>推荐</asp:ListItem>
            <asp:ListItem>热卖</asp:ListItem>
            <asp:ListItem>特价</asp:ListItem>
            <asp:ListItem>活动</asp:ListItem>
            <asp:ListItem>最新</asp:ListItem>
            <asp:ListItem>首页</asp:ListItem>
        </asp:CheckBoxList>
    </asp:Panel>
    <asp:Panel ID="pnlItem9" runat="server" Visible="False">
        商品类型: <asp:CheckBoxList ID="chklstMarking" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem>普通</asp:ListItem>
            <asp:ListItem>团购</asp:ListItem>
            <asp:ListItem>拍卖</asp:ListItem>
            <asp:ListItem>点卖</asp:ListItem>
            <asp:ListItem>批发</asp:ListItem>
        </asp:CheckBoxList>
    </asp:Panel>
    <asp:Panel ID="pnlItem10" runat="server" Visible="False">
        库存: <asp:TextBox ID="txtStock" runat="server" data-int="库存"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem11" runat="server" Visible="False">
        查看次数: <asp:TextBox ID="txtOnClick" runat="server" data-int="查看次数"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem12" runat="server" Visible="False">
        上架时间: <asp:TextBox ID="txtFilingTime" runat="server" data-req="上架时间" data-date="上架时间"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem13" runat="server" Visible="False">
        上架数量: <asp:TextBox ID="txtUpCount" runat="server" data-int="上架数量"></asp:TextBox>
    </asp:Panel>
    <asp:Panel ID="pnlItem14" runat="server" Visible="False">
        允许评论: <asp:RadioButtonList ID="rblIsAllowComment" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Selected="True">允许</asp:ListItem>
            <asp:ListItem Value="0">不允许</asp:ListItem>
        </asp:RadioButtonList>
    </asp:Panel>
    <asp:LinkButton ID="ltbSave" runat="server" OnClick="ltbSave_Click" OnClientClick="return CheckForm()">保存数据</asp:LinkButton>
    <p>优化标题: <asp:TextBox ID="txtOptimizationtitle" runat="server"></asp:TextBox></p>
    <p>优化关键字: <asp:TextBox ID="txtOptimizationKey" runat="server"></asp:TextBox></p>
    <p>优化描述: <asp:TextBox ID="txtOptimizationDescription" runat="server" TextMode="MultiLine"></asp:TextBox></p>
    <asp:LinkButton ID="ltbSave2" runat="server" OnClick="ltbSave2_Click">保存优化配置</asp:LinkButton>
</asp:Content>
