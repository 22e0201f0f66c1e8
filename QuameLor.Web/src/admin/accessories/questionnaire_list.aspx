<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="调查问卷管理" AutoEventWireup="true" CodeBehind="questionnaire_list.aspx.cs" Inherits="QuameLor.Web.admin.accessories.questionnaire_list" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><a href="questionnaire_edit.aspx">添加问卷</a></li>
            </ul>
            <asp:Literal ID="litQuest" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
