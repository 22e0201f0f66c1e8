<%@ Page Language="C#" MasterPageFile="~/admin/admin_page.master" Title="商品管理" AutoEventWireup="true" CodeBehind="product_list.aspx.cs" Inherits="QuameLor.Web.admin.product.product_list" %>

<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // 只看某一分类的商品
        function SelProByCid(cid) {
            location.href = 'product_list.aspx?cid=' + cid;
        }

        // 勾选的商品（cBox）交给批量修改页 product_batch_edite.aspx?barchId=1,2,…
        function BatchEdit() {
            var ids = [], boxes = document.querySelectorAll('input[id=cBox]:checked');
            for (var i = 0; i < boxes.length; i++) ids.push(boxes[i].value);
            if (ids.length) location.href = 'product_batch_edite.aspx?barchId=' + ids.join(',');
            else alert('请先勾选商品');
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="workspace" runat="server">
    <div id="iframe_page">
        <div class="iframe_content">
            <ul id="menu_tab">
                <li>添加商品，先选分类: <select id="addCid" onchange="if (this.value > 0) location.href = 'product_edit.aspx?cid=' + this.value"></select>
                    <script type="text/javascript">ClassOptions(document.getElementById('addCid'));</script>
                    <a href="product_import.aspx">导入商品</a>
                    <a href="javascript:void(0)" onclick="BatchEdit()">批量修改选中的商品</a></li>
            </ul>
            <p>状态: <asp:DropDownList ID="w_s_pro_State" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                </asp:DropDownList>
                类型: <asp:DropDownList ID="w_s_pro_Designation" runat="server">
                    <asp:ListItem Value="">全部</asp:ListItem>
                </asp:DropDownList>
                商品名称: <asp:TextBox ID="w_l_pro_Name" runat="server"></asp:TextBox>
                <asp:LinkButton ID="lbSearch" runat="server" OnClick="Button1_Click">搜索</asp:LinkButton></p>
            <asp:Literal ID="Literal1" runat="server"></asp:Literal>
        </div>
    </div>
</asp:Content>
