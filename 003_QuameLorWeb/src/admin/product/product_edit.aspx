<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品管理" AutoEventWireup="true" CodeBehind="product_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.product_edit" ValidateRequest="false" %>

<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li><asp:HyperLink ID="returnLink" runat="server" NavigateUrl="product_list.aspx">返回商品管理</asp:HyperLink>
                    <asp:LinkButton ID="butSave" runat="server" OnClick="Button1_Click">保存数据</asp:LinkButton></li>
            </ul>
            <asp:Panel ID="pnlMsg" runat="server" Visible="False">
                <h4>操作提示：</h4>
            </asp:Panel>
            <asp:Literal ID="ltlMsg" runat="server"></asp:Literal>
            <table>
                <tr>
                    <td>商品分类:</td>
                    <td><asp:HiddenField ID="hfProductClassID" runat="server" />
                        <asp:Literal ID="liProductCalss" runat="server"></asp:Literal>
                        <asp:Literal ID="lrafirstClass" runat="server"></asp:Literal>
                        <asp:Literal ID="lrasecondClass" runat="server"></asp:Literal>
                        <asp:Literal ID="lrathirdClass" runat="server"></asp:Literal>
                        <asp:Literal ID="lratfourClass" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>其他分类:</td>
                    <td><asp:HiddenField ID="hfProductClassIDs" runat="server" /></td>
                </tr>
                <tr>
                    <td>商品品牌:</td>
                    <td><asp:Literal ID="ltaBrand" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>商品名称:</td>
                    <td><asp:TextBox ID="txtName" runat="server" MaxLength="200"></asp:TextBox>
                        <asp:Panel ID="txtNameTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>商品货号:</td>
                    <td><asp:TextBox ID="txtNo" runat="server" MaxLength="100"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>商品型号:</td>
                    <td><asp:TextBox ID="txtModel" runat="server" MaxLength="100"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>计量单位:</td>
                    <td><asp:Literal ID="lraUint" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>销售区域:</td>
                    <td><asp:TextBox ID="txtArea" runat="server">全部</asp:TextBox>
                        <asp:HiddenField ID="hfid" runat="server" />
                        <span id="showClassTF" runat="server"></span></td>
                </tr>
                <tr>
                    <td>市场价:</td>
                    <td><asp:TextBox ID="txtMarketPrice" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtMarketPriceTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>店庆价:</td>
                    <td><asp:TextBox ID="txtCostPrice" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCostPriceTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>购买方式:</td>
                    <td><asp:RadioButtonList ID="RadioIntg" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">现金购买</asp:ListItem>
                            <asp:ListItem Value="2">积分购买</asp:ListItem>
                            <asp:ListItem Value="3">现金或积分购买</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr id="trShopPrice" runat="server">
                    <td>商城价:</td>
                    <td><asp:TextBox ID="txtShopPrice" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtShopPriceTip" runat="server"></asp:Panel></td>
                </tr>
                <tr id="trIntegral" runat="server">
                    <td>积分价:</td>
                    <td><asp:TextBox ID="txtIntegral" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtIntegralTip" runat="server"></asp:Panel></td>
                </tr>
                <asp:Literal ID="ltaMemberMank" runat="server"></asp:Literal>
                <tr>
                    <td>点券:</td>
                    <td><asp:TextBox ID="txtStamp" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtStampTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>赠送积分:</td>
                    <td><asp:TextBox ID="txtDonateInteg" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtDonateIntegTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>库存:</td>
                    <td><asp:TextBox ID="txtStock" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtStockTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td><asp:Literal ID="lblAddInStock" runat="server" Visible="False">入库:</asp:Literal></td>
                    <td><asp:TextBox ID="txtAddInStock" runat="server" Visible="False">0</asp:TextBox>
                        <asp:Panel ID="txtAddInStockTip" runat="server" Visible="False"></asp:Panel></td>
                </tr>
                <tr>
                    <td>上架数量:</td>
                    <td><asp:TextBox ID="txtUpCount" runat="server" OnTextChanged="txtUpCount_TextChanged">0</asp:TextBox>
                        <asp:Panel ID="txtUpCountTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>库存报警:</td>
                    <td><asp:TextBox ID="txtAlarmCount" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtAlarmCountTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>颜色:</td>
                    <td><asp:TextBox ID="txtProColor" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtProColorTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>重量:</td>
                    <td><asp:TextBox ID="txtWeight" runat="server"></asp:TextBox>
                        <asp:DropDownList ID="ddlWeightUnit" runat="server">
                            <asp:ListItem Value="1" Selected="True">千克</asp:ListItem>
                            <asp:ListItem Value="0">克</asp:ListItem>
                        </asp:DropDownList>
                        <asp:Panel ID="txtWeightTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>是否上架:</td>
                    <td><asp:RadioButtonList ID="rblIsFiling" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">上架</asp:ListItem>
                            <asp:ListItem Value="0">下架</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>自动上下架:</td>
                    <td><asp:RadioButtonList ID="rdolstIsAuto" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
                            <asp:ListItem Value="1">是</asp:ListItem>
                        </asp:RadioButtonList>
                        <asp:TextBox ID="txtFilingTime" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtFilingTimeTip" runat="server"></asp:Panel>
                        <asp:TextBox ID="txtDownTime" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtDownTimeTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>商品状态:</td>
                    <td><asp:CheckBoxList ID="chklstState" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem>推荐</asp:ListItem>
                            <asp:ListItem>热卖</asp:ListItem>
                            <asp:ListItem>特价</asp:ListItem>
                            <asp:ListItem>活动</asp:ListItem>
                            <asp:ListItem>最新</asp:ListItem>
                            <asp:ListItem>首页</asp:ListItem>
                        </asp:CheckBoxList></td>
                </tr>
                <tr>
                    <td>商品类型:</td>
                    <td><asp:CheckBoxList ID="chklstMarking" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Selected="True">普通</asp:ListItem>
                            <asp:ListItem>团购</asp:ListItem>
                            <asp:ListItem>拍卖</asp:ListItem>
                            <asp:ListItem>点卖</asp:ListItem>
                            <asp:ListItem>批发</asp:ListItem>
                        </asp:CheckBoxList></td>
                </tr>
                <tr>
                    <td>是否礼品:</td>
                    <td><asp:RadioButtonList ID="rabListIsGift" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
                            <asp:ListItem Value="1">是</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>使用自身价格:</td>
                    <td><asp:RadioButtonList ID="invocation" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">是</asp:ListItem>
                            <asp:ListItem Value="0">否</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>断码:</td>
                    <td><asp:RadioButtonList ID="lack" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
                            <asp:ListItem Value="1">是</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>清仓:</td>
                    <td><asp:RadioButtonList ID="flush" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
                            <asp:ListItem Value="1">是</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>商品图片:</td>
                    <td><asp:FileUpload ID="fuListPic" runat="server" />
                        <asp:Image ID="imgListPic" runat="server" Visible="False" /></td>
                </tr>
                <tr>
                    <td>颜色图片:</td>
                    <td><asp:FileUpload ID="fuColorImg" runat="server" />
                        <asp:Image ID="imgColorImg" runat="server" Visible="False" /></td>
                </tr>
                <tr>
                    <td>相册图片:</td>
                    <td><asp:FileUpload ID="fuSmallImages" runat="server" />
                        <input type="file" name="album" /> <input type="text" name="description" /></td>
                </tr>
                <tr>
                    <asp:Literal ID="litaAlbum" runat="server"></asp:Literal>
                </tr>
                <tr>
                    <td>商品简介:</td>
                    <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox>
                        <asp:Panel ID="txtDescriptionTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>商品介绍:</td>
                    <td><FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></td>
                </tr>
                <tr>
                    <td>商品属性:</td>
                    <td><asp:Literal ID="ltaProperty" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>洗涤方式:</td>
                    <td><asp:CheckBoxList ID="cbxWashType" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td>
                </tr>
                <tr>
                    <td>尺码:</td>
                    <td><asp:CheckBoxList ID="cbxProSize" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="cbxProSize_SelectedIndexChanged"></asp:CheckBoxList></td>
                </tr>
                <asp:Literal ID="lblProperty" runat="server"></asp:Literal>
                <tr>
                    <td colspan="2"><asp:Literal ID="lblPropertyView" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>关联商品:</td>
                    <td><asp:Literal ID="ltRelatingProductSelected" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>关联文章:</td>
                    <td><asp:Literal ID="ltRelatingArticle" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>内容页模板:</td>
                    <td><asp:TextBox ID="txtContentPageTemplate" runat="server"></asp:TextBox>
                        <div id="fileLists"><asp:Literal ID="ltlFileList" runat="server"></asp:Literal></div></td>
                </tr>
                <tr>
                    <td>分类模板:</td>
                    <td><asp:TextBox ID="txtCategoryTemplates" runat="server"></asp:TextBox>
                        <asp:Panel ID="txtCategoryTemplatesTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>关键字:</td>
                    <td><asp:TextBox ID="txtKey" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>查看次数:</td>
                    <td><asp:TextBox ID="txtOnClick" runat="server">0</asp:TextBox>
                        <asp:Panel ID="txtOnClickTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>允许评论:</td>
                    <td><asp:RadioButtonList ID="rblIsAllowComment" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">允许</asp:ListItem>
                            <asp:ListItem Value="0">不允许</asp:ListItem>
                        </asp:RadioButtonList></td>
                </tr>
                <tr>
                    <td>优化标题:</td>
                    <td><asp:TextBox ID="txtOptimizationtitle" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>优化关键字:</td>
                    <td><asp:TextBox ID="txtOptimizationKey" runat="server"></asp:TextBox></td>
                </tr>
                <tr>
                    <td>优化描述:</td>
                    <td><asp:TextBox ID="txtOptimizationDescription" runat="server" TextMode="MultiLine"></asp:TextBox></td>
                </tr>
            </table>
        </div>
    </div>
</asp:Content>
