<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="团购申请详情" AutoEventWireup="true" CodeBehind="sendgroupbuyinfo.aspx.cs" Inherits="QuameLor.Web.admin.product.sendgroupbuyinfo" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="sendgroupbuyinfo_list.aspx">返回团购申请信息</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr><td>审核:</td>
                    <td><asp:RadioButtonList ID="rblA" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">未通过</asp:ListItem>
                            <asp:ListItem Value="1">通过</asp:ListItem>
                        </asp:RadioButtonList></td></tr>
                <tr><td>姓名:</td><td><asp:Label ID="lbName" runat="server"></asp:Label></td></tr>
                <tr><td>电话:</td><td><asp:Label ID="lbTel" runat="server"></asp:Label></td></tr>
                <tr><td>身份证:</td><td><asp:Label ID="lbNO" runat="server"></asp:Label></td></tr>
                <tr><td>活动名称:</td><td><asp:Label ID="lbTitle" runat="server"></asp:Label></td></tr>
                <tr><td>图片:</td><td><asp:Label ID="lbImages" runat="server"></asp:Label></td></tr>
                <tr><td>地址:</td><td><asp:Label ID="lbAddress" runat="server"></asp:Label></td></tr>
                <tr><td>开始时间:</td><td><asp:Label ID="lbStarteTime" runat="server"></asp:Label></td></tr>
                <tr><td>结束时间:</td><td><asp:Label ID="lbEndTime" runat="server"></asp:Label></td></tr>
                <tr><td>QQ:</td><td><asp:Label ID="lbQQ" runat="server"></asp:Label></td></tr>
                <tr><td>简介:</td><td><asp:Label ID="lbDescripton" runat="server"></asp:Label></td></tr>
                <tr><td>内容:</td><td><asp:Label ID="lbContent" runat="server"></asp:Label></td></tr>
            </table>
        </div>
    </div>
</asp:Content>
