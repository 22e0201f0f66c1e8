<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品品牌" AutoEventWireup="true" CodeBehind="productbrand_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.productbrand_edit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="productbrand_list.aspx">返回商品品牌管理</asp:HyperLink>
                    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
                <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            </asp:Panel>
            <table>
                <tr>
                    <td>所属分类:</td>
                    <td><asp:TextBox ID="txtProductClass" runat="server"></asp:TextBox>
                        <asp:HiddenField ID="hfcid" runat="server" />
                        <span id="showClassTF" runat="server"><input type="button" value="选择" onclick="Pick('../include/productclass.aspx', 'hfcid', 'txtProductClass')" /></span></td>
                </tr>
                <tr>
                    <td>品牌名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="100"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>品牌说明:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox>
                        <asp:Panel ID="txtDescriptionTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>品牌标志:</td>
                    <td><asp:FileUpload ID="fuBrandImages" runat="server" />
                        <asp:Panel ID="fuBrandImagesTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>排序:</td>
                    <td><asp:TextBox ID="txtSort" runat="server" MaxLength="10">0</asp:TextBox>
                        <asp:Panel ID="txtSortTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否推荐:</td>
                    <td><asp:RadioButtonList ID="rdolstIsRecommend" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">推荐</asp:ListItem>
                            <asp:ListItem Value="0">不推荐</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
            </table>
            <asp:Panel ID="Panel2" runat="server"></asp:Panel>
        </div>
    </div>
</asp:Content>
