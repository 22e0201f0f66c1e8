<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="问卷题目" AutoEventWireup="true" CodeBehind="question_edit.aspx.cs" Inherits="QuameLor.Web.admin.accessories.question_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="hlback" runat="server" NavigateUrl="questionnaire_list.aspx">返回</asp:HyperLink>
                    <asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>问题内容:</td>
                    <td><asp:TextBox ID="txtContent" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtContentTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>地区:</td>
                    <td><asp:TextBox ID="txtAddress" runat="server" ReadOnly="True"></asp:TextBox>
                        <asp:HiddenField ID="ClassID" runat="server" />
                        <input type="button" value="选择" onclick="Pick('../include/selarea.aspx', 'ClassID', 'txtAddress')" />
                        <span id="showClassTF" runat="server"></span></td>
                </tr>
                <tr>
                    <td>是否必答:</td>
                    <td><asp:RadioButtonList ID="rbPutout" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1">必答</asp:ListItem>
                            <asp:ListItem Value="0" Selected="True">选答</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>问题类型:</td>
                    <td><asp:RadioButton ID="rbSingleText" runat="server" GroupName="questType" Text="单行文本" Checked="True" />
                        <asp:RadioButton ID="rbMunitText" runat="server" GroupName="questType" Text="多行文本" />
                        <asp:RadioButton ID="rbSingleOption" runat="server" GroupName="questType" Text="单选" />
                        <asp:RadioButton ID="rbMumintOption" runat="server" GroupName="questType" Text="多选" />
                        <asp:RadioButton ID="rbSelect" runat="server" GroupName="questType" Text="下拉" />
                        <asp:RadioButton ID="rbPutoutOption" runat="server" GroupName="questType" Text="是/否(单选框)" /></td>
                </tr>
                <tr>
                    <td>选项(以|分隔):</td>
                    <td><asp:TextBox ID="txtOption" runat="server"></asp:TextBox></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
