<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="网站设置" AutoEventWireup="true" CodeBehind="site_setting.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.site_setting" ValidateRequest="false" %>

<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <input type="hidden" name="shoppassed" value="1" />
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:LinkButton ID="btnSubmit" runat="server" OnClick="btnSubmit_Click">保存设置</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:HiddenField ID="txtId" runat="server" />
            <table>
                <tr>
                    <td>网站名称:</td>
                    <td><asp:TextBox ID="txtWebSiteName" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtWebSiteNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>网站标题:</td>
                    <td><asp:TextBox ID="txtWebSiteTitle" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtWebSiteTitleTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>联系电话:</td>
                    <td><asp:TextBox ID="txtTel" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtTelTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>订购热线:</td>
                    <td><asp:TextBox ID="txtShopTel" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtShopTelTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>客服电话:</td>
                    <td><asp:TextBox ID="txtServerTel" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtServerTelTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>备案号:</td>
                    <td><asp:TextBox ID="txtWebRecord" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtWebRecordTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>传真:</td>
                    <td><asp:TextBox ID="txtFax" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtFaxTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>电子邮箱:</td>
                    <td><asp:TextBox ID="txtEmail" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtEmailTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>网站地址:</td>
                    <td><asp:TextBox ID="txtWebSiteDomain" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtWebSiteDomainTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>安装路径:</td>
                    <td><asp:TextBox ID="txtWebSitePath" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtWebSitePathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>模板目录:</td>
                    <td><asp:TextBox ID="txtTemplatePath" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtTemplatePathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>Logo:</td>
                    <td><asp:TextBox ID="txtLogoPath" runat="server"></asp:TextBox>
                        <asp:FileUpload ID="FileUpload1" runat="server" />
                        <asp:Button ID="btnFileUpload" runat="server" Text="上传" OnClick="btnFileUpload_Click" />
                        <asp:Panel ID="txtLogoPathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>广告条:</td>
                    <td><asp:TextBox ID="txtBannerPath" runat="server"></asp:TextBox>
                        <asp:FileUpload ID="FileUpload2" runat="server" />
                        <asp:Button ID="btnFileUpload2" runat="server" Text="上传" OnClick="btnFileUpload2_Click" />
                        <asp:Panel ID="txtBannerPathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>关键词:</td>
                    <td><asp:TextBox ID="txtMeteKey" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtMeteKeyTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>描述:</td>
                    <td><asp:TextBox ID="txtMeteInfo" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtMeteInfoTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>关闭网站:</td>
                    <td><asp:CheckBox ID="ckbCloseWebSite" runat="server" /></td>
                </tr>
                <tr>
                    <td>关闭网站原因:</td>
                    <td><asp:TextBox ID="txtCloseWebSiteInfo" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCloseWebSiteInfoTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>论坛地址:</td>
                    <td><asp:TextBox ID="txtBbsPath" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtBbsPathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>关闭论坛:</td>
                    <td><asp:CheckBox ID="ckbCloseBBS" runat="server" /></td>
                </tr>
                <tr>
                    <td>关闭论坛原因:</td>
                    <td><asp:TextBox ID="txtCloseBBSInfo" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCloseBBSInfoTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>发布方式:</td>
                    <td><asp:RadioButtonList ID="ddlPublicMethod" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">直接发布</asp:ListItem>
                            <asp:ListItem Value="1">审核后发布</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>会员服务条款:</td>
                    <td><FCKeditorV2:FCKeditor ID="txtUsersAgreement" runat="server" /></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
