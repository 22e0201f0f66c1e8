<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品管理" AutoEventWireup="true" CodeBehind="product_edit.aspx.cs" Inherits="QuameLor.Web.admin.product.product_edit" ValidateRequest="false" %>

<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>

<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 分类联动：选中一级后取它的下级（Option=first、Secondarry、thirdarry，回应下拉框），放进下一格并清空更下的格
        function subClass(option, v, box, clear) {
            post(here(), { Option: option, ID: v }, function (t) {
                document.getElementById(box).innerHTML = t;
                for (var i = 0; i < clear.length; i++) document.getElementById(clear[i]).innerHTML = '';
            });
        }

        function firstarry(v) {
            subClass('first', v, 'class2', ['class3', 'class4']);
        }

        function Secondarry(v) {
            subClass('Secondarry', v, 'class3', ['class4']);
        }

        // 第四级也调用它：已是最末一级，不再往下取
        function thirdarry(v) {
            if (!document.querySelector('#class4 option[value="' + v + '"]')) subClass('thirdarry', v, 'class4', []);
        }

        // 选中的分类存入 hfProductClassID，换上它的品牌（Option=Brand）和属性（Option=Property）
        function OptionValue(v) {
            document.getElementById('hfProductClassID').value = v;
            post(here(), { Option: 'Brand', ID: v }, function (t) { document.getElementById('brand').innerHTML = t; });
            post(here(), { Option: 'Property', ID: v }, function (t) { document.getElementById('property').innerHTML = t; });
        }

        // 点库存框时：打开页面时按型号查过的结果，error 为已有此型号的商品（只提示一次）
        function DetectOnly(result, id) {
            if (result == 'error' && !DetectOnly.done) alert('已有相同型号的商品，请查看商品型号');
            DetectOnly.done = true;
        }

        // 删除相册里的一张图（Option=delAlbum，回应 ok）；复制来的商品的图属于原商品，只从本页去掉
        function DelProAlbum(el, id, copy) {
            if (!confirm('确定要删除吗？')) return;
            var td = el.parentNode, gone = function () { td.parentNode.removeChild(td); };
            if (copy) gone();
            else act({ Option: 'delAlbum', ID: id }, gone);
        }

        // 尺码表（代码写在 lblProperty）：尺码下拉框一行、各尺码属性的输入框各一行、添加按钮一行
        function sizeForm(el) {
            var s = el.closest('table').querySelector('select[onchange^="selectSize"]'), tr = s.closest('tr'), f = { select: s, inputs: [] };
            while ((tr = tr.nextElementSibling) && !(f.button = tr.querySelector('input[cm]'))) f.inputs.push(tr.querySelector('input'));
            return f;
        }

        // 换尺码：输入框填上这一尺码的值（选项的 values），添加按钮对应它
        function selectSizePropertyChange(s) {
            var f = sizeForm(s), o = s.options[s.selectedIndex], v = (o.getAttribute('values') || '').split(',');
            for (var i = 0; i < f.inputs.length; i++) f.inputs[i].value = v[i] || '';
            f.button.setAttribute('cm', o.value);
            f.button.value = '添加（尺码' + o.value + '）';
        }

        // 把尺码和各项的值记入 hfd_sizeProperty（"尺码,值,值|…"，按尺码的次序，同一尺码替换），保存时存入商品
        function addProSize(btn, attr) {
            var f = sizeForm(btn), cm = btn.getAttribute(attr), h = document.getElementById('hfd_sizeProperty'), old = h.value.split('|'), v = [cm], list = [], i, j;
            for (i = 0; i < f.inputs.length; i++) v.push(f.inputs[i].value.replace(/[,|]/g, ''));
            for (i = 0; i < f.select.options.length; i++) {
                var name = f.select.options[i].value;
                if (name == cm) list.push(v.join(','));
                else for (j = 0; j < old.length; j++) if (old[j].split(',')[0] == name) list.push(old[j]);
            }
            h.value = list.join('|') + '|';
            alert('已添加尺码' + cm + '，保存数据后生效');
        }

        // 代码在勾选尺码回发后调用 $('#a9').trigger('click')，转到尺码一行
        function $(selector) {
            var el = document.querySelector(selector);
            return { trigger: function (e) { if (el) el[e](); } };
        }

        // 搜索关联商品/文章（Option=SearchProduct|SearchAtricle，Name 空为 all，cid 为本商品的分类），结果列表放进 box
        function SearchRelated(option, name, box) {
            var data = { Option: option, Name: document.getElementById(name).value || 'all', cid: document.getElementById('hfProductClassID').value };
            post(here(), data, function (t) { document.getElementById(box).innerHTML = t; });
        }

        // 把结果里选中的项加入已关联的列表 / 从已关联的列表去掉选中的项
        function AddRelated(from, to) {
            var f = document.getElementById(from), t = document.getElementById(to);
            for (var i = 0; f && i < f.options.length; i++) {
                var o = f.options[i];
                if (o.selected && !t.querySelector('option[value="' + o.value + '"]')) t.appendChild(new Option(o.text, o.value));
            }
        }

        function DelRelated(id) {
            var s = document.getElementById(id);
            for (var i = s.options.length - 1; i >= 0; i--) if (s.options[i].selected) s.remove(i);
        }

        // 保存前选中已关联的全部商品和文章，使它们随表单提交
        function CheckSelectProArtical() {
            var ids = ['selPro_RelatingProIDSelect', 'selPro_RelatingArtIDSelect'];
            for (var i = 0; i < ids.length; i++) {
                var o = document.getElementById(ids[i]).options;
                for (var j = 0; j < o.length; j++) o[j].selected = true;
            }
        }
    </script>
</asp:Content>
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
                        <span id="class2"><asp:Literal ID="lrasecondClass" runat="server"></asp:Literal></span>
                        <span id="class3"><asp:Literal ID="lrathirdClass" runat="server"></asp:Literal></span>
                        <span id="class4"><asp:Literal ID="lratfourClass" runat="server"></asp:Literal></span></td>
                </tr>
                <tr>
                    <td>其他分类:</td>
                    <td><asp:HiddenField ID="hfProductClassIDs" runat="server" />
                        <input id="otherClass" readonly="readonly" value="<%: ProductClassName(hfProductClassIDs.Value) %>" />
                        <input type="button" value="选择" onclick="Pick('../include/productclass.aspx', 'hfProductClassIDs', 'otherClass')" /></td>
                </tr>
                <tr>
                    <td>商品品牌:</td>
                    <td id="brand"><asp:Literal ID="ltaBrand" runat="server"></asp:Literal></td>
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
                        <span id="showClassTF" runat="server"><input type="button" value="选择" onclick="Pick('../include/selarea.aspx', 'hfid', 'txtArea')" /></span></td>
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
                    <td><asp:TextBox ID="txtAddInStock" runat="server" Visible="False" data-req="入库" data-int="入库">0</asp:TextBox>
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
                        <input type="button" value="选择" onclick="Pick('../include/color_bord.aspx', '', 'txtProColor')" />
                        <asp:Panel ID="txtProColorTip" runat="server"></asp:Panel></td>
                </tr>
                <tr>
                    <td>重量:</td>
                    <td><asp:TextBox ID="txtWeight" runat="server" data-num="重量"></asp:TextBox>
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
                        <asp:TextBox ID="txtFilingTime" runat="server" data-date="上架时间"></asp:TextBox>
                        <asp:Panel ID="txtFilingTimeTip" runat="server"></asp:Panel>
                        <asp:TextBox ID="txtDownTime" runat="server" data-date="下架时间"></asp:TextBox>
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
                    <td id="property"><asp:Literal ID="ltaProperty" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>洗涤方式:</td>
                    <td><asp:CheckBoxList ID="cbxWashType" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td>
                </tr>
                <tr>
                    <td><a id="a9" href="#a9">尺码</a>:</td>
                    <td><asp:CheckBoxList ID="cbxProSize" ClientIDMode="AutoID" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="cbxProSize_SelectedIndexChanged"></asp:CheckBoxList></td>
                </tr>
                <asp:Literal ID="lblProperty" runat="server"></asp:Literal>
                <tr>
                    <td colspan="2"><asp:Literal ID="lblPropertyView" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>关联商品:</td>
                    <td><input id="relPro" /> <input type="button" value="搜索" onclick="SearchRelated('SearchProduct', 'relPro', 'relProList')" />（空为全部）
                        <span id="relProList"></span>
                        <input type="button" value="关联 &gt;&gt;" onclick="AddRelated('selPro_RelatingProID', 'selPro_RelatingProIDSelect')" />
                        <input type="button" value="&lt;&lt; 去掉" onclick="DelRelated('selPro_RelatingProIDSelect')" />
                        <asp:Literal ID="ltRelatingProductSelected" runat="server"></asp:Literal></td>
                </tr>
                <tr>
                    <td>关联文章:</td>
                    <td><input id="relArt" /> <input type="button" value="搜索" onclick="SearchRelated('SearchAtricle', 'relArt', 'relArtList')" />（空为全部）
                        <span id="relArtList"></span>
                        <input type="button" value="关联 &gt;&gt;" onclick="AddRelated('selPro_RelatingArtID', 'selPro_RelatingArtIDSelect')" />
                        <input type="button" value="&lt;&lt; 去掉" onclick="DelRelated('selPro_RelatingArtIDSelect')" />
                        <asp:Literal ID="ltRelatingArticle" runat="server"></asp:Literal></td>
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
