<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="问卷题目管理" AutoEventWireup="true" CodeBehind="question_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.question_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="questionnaire_list.aspx">返回调查问卷管理</a></li>
            </ul>
            <p>问题: <asp:TextBox ID="w_l_questionContent" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbSearch" runat="server" OnClick="btnSelect_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="LitQuestion" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
