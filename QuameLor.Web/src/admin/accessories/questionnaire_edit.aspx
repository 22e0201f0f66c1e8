<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="调查问卷" AutoEventWireup="true" CodeBehind="questionnaire_edit.aspx.cs" Inherits="QuameLor.Web.admin.accessories.questionnaire_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="questionnaire_list.aspx">返回调查问卷管理</a>
                    <asp:LinkButton ID="btnSave" runat="server">保存数据</asp:LinkButton></li>
            </ul>
            <table>
                <tr>
                    <td>问卷名称:</td>
                    <td><asp:TextBox ID="txtmc" runat="server"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtmc" ErrorMessage="请输入问卷名称"></asp:RequiredFieldValidator></td>
                </tr>
                <tr>
                    <td>问卷描述:</td>
                    <td><asp:TextBox ID="txtms" runat="server" TextMode="MultiLine"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>结束时间:</td>
                    <td><asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox1" Operator="DataTypeCheck" Type="Date" ErrorMessage="请输入日期"></asp:CompareValidator></td>
                </tr>
                <tr>
                    <td>投票方式:</td>
                    <td><asp:RadioButtonList ID="tp" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">单次</asp:ListItem>
                            <asp:ListItem Value="1">多次</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>问卷密码:</td>
                    <td><asp:TextBox ID="txtqpj" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>问卷状态:</td>
                    <td><asp:RadioButtonList ID="wjzt" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1">启用</asp:ListItem>
                            <asp:ListItem Value="0" Selected="True">不启用</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
