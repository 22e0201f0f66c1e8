<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="模型" AutoEventWireup="true" CodeBehind="mouldinfo_edit.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.mouldinfo_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="mouldinfo_list.aspx">返回模型管理</a>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:HiddenField ID="txtId" runat="server" />
            <table>
                <tr>
                    <td>模型类别:</td>
                    <td><asp:DropDownList ID="ddlMouldType" runat="server"></asp:DropDownList></td>
                </tr>
                <tr>
                    <td>模型名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>模板文件:</td>
                    <td><asp:TextBox ID="txtWebPagePath" runat="server" MaxLength="200"></asp:TextBox>
                        <div id="fileLists" style="position:absolute;background:#fff"><asp:Literal ID="ltlFileList" runat="server"></asp:Literal></div>
                        <asp:Panel ID="txtWebPagePathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>说明:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" MaxLength="500"></asp:TextBox>
                        <asp:Panel ID="txtDescriptionTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>状态:</td>
                    <td><asp:RadioButtonList ID="ckbStat" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">启用</asp:ListItem>
                            <asp:ListItem Value="0">禁用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
