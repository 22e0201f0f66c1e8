<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="查看目录索取记录" AutoEventWireup="true" CodeBehind="magazine_record_view.aspx.cs" Inherits="QuameLor.Web.admin.member.magazine_record_view" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="magazine_record_list.aspx">返回目录索取记录</a></li>
            </ul>
            <table>
                <tr>
                    <td>名字:</td>
                    <td><asp:Literal ID="lblReciveName" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>邮编:</td>
                    <td><asp:Literal ID="lblZip" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>地区:</td>
                    <td><asp:Literal ID="lblProvice" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>地址:</td>
                    <td><asp:Literal ID="lblAddress" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>电话:</td>
                    <td><asp:Literal ID="lblPhone" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>手机:</td>
                    <td><asp:Literal ID="lblMobile" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>添加日期:</td>
                    <td><asp:Literal ID="lblCreateDate" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>状态:</td>
                    <td><asp:Literal ID="lblState" runat="server"></asp:Literal></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
