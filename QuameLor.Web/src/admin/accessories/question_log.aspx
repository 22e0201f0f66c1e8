<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="投票记录" AutoEventWireup="true" CodeBehind="question_log.aspx.cs" Inherits="QuameLor.Web.admin.accessories.question_log" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="questionnaire_list.aspx">返回调查问卷管理</a></li>
            </ul>
            <table>
                <asp:Label ID="lblLog" runat="server"></asp:Label>
            </table>
            <asp:Button ID="btnSubmit" runat="server" Text="清空投票结果" OnClick="btnSubmit_Click" />
        </div>
    </div>
</asp:Content>
