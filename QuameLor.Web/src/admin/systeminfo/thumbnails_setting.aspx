<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="缩略图及水印设置" AutoEventWireup="true" CodeBehind="thumbnails_setting.aspx.cs" Inherits="QuameLor.Web.admin.systeminfo.thumbnails_setting" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <script type="text/javascript">
        // 选了水印图片文件时先在上面显示它
        function ShowImg(el) {
            if (el.files && el.files[0]) document.getElementById('txtWatermarkPicturePathImg').src = URL.createObjectURL(el.files[0]);
        }
    </script>
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:LinkButton ID="btnSave" runat="server" OnClick="btnSave_Click">保存设置</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <asp:HiddenField ID="txtId" runat="server" />
            <table>
                <tr>
                    <td>缩略图宽度:</td>
                    <td><asp:TextBox ID="txtThumbnailsWidth" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtThumbnailsWidthTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>缩略图高度:</td>
                    <td><asp:TextBox ID="txtThumbnailsHeight" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtThumbnailsHeightTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>详细图宽度:</td>
                    <td><asp:TextBox ID="txtImageWidth" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtImageWidthTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>详细图高度:</td>
                    <td><asp:TextBox ID="txtImageHeight" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtImageHeightTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>水印类型:</td>
                    <td><asp:RadioButtonList ID="ckbType" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">文字水印</asp:ListItem>
                            <asp:ListItem Value="1">图片水印</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>图片水印透明度:</td>
                    <td><asp:TextBox ID="txtImgTransparent" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtImgTransparentTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>文字水印透明度:</td>
                    <td><asp:TextBox ID="txtCharTransparent" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCharTransparentTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>水印图片:</td>
                    <td><asp:Image ID="txtWatermarkPicturePathImg" runat="server" />
                        <asp:HiddenField ID="txtWatermarkPicturePathUrl" runat="server" />
                        <asp:FileUpload ID="txtWatermarkPicturePath" runat="server" />
                        <asp:Panel ID="txtWatermarkPicturePathTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>水印文字:</td>
                    <td><asp:TextBox ID="txtCharacters" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCharactersTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>水印位置:</td>
                    <td><asp:DropDownList ID="ddlWatermarkPosition" runat="server">
                            <asp:ListItem Value="1">左上</asp:ListItem>
                            <asp:ListItem Value="2">中上</asp:ListItem>
                            <asp:ListItem Value="3">右上</asp:ListItem>
                            <asp:ListItem Value="4">左中</asp:ListItem>
                            <asp:ListItem Value="5">正中</asp:ListItem>
                            <asp:ListItem Value="6">右中</asp:ListItem>
                            <asp:ListItem Value="7">左下</asp:ListItem>
                            <asp:ListItem Value="8">中下</asp:ListItem>
                            <asp:ListItem Value="9" Selected="True">右下</asp:ListItem>
                        </asp:DropDownList></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
