/*
 * Applies one set of field values to many products at once, identified by the comma-separated ids
 * in the barchId query string. Checking an entry in cbxItemList reveals the matching pnlItem
 * panel. On save, only fields whose panel is visible are written into each loaded product before
 * it is updated. Member prices travel as "rankId,price|" pairs: BindRank renders one price input
 * plus a hidden rank id per member rank, and MemberMank reads them back into that string. A second
 * save handler overwrites the meta keyword, description and title fields for the same ids.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.Common;
using QuameLor.BLL;
using QuameLor.BLL.Product;
using QuameLor.BLL.Member;
using QuameLor.Model;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Collections.Generic; 
using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.product
{
    public partial class product_batch_edite : System.Web.UI.Page
    {
        #region 创建版

        /// <summary>
        /// Setup runs only on the first request; postbacks keep the bound units and the rendered
        /// rank rows through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                UnitBind();
                // Defaults the auto-up date to today in the server's short date format, which is
                // the text Convert.ToDateTime parses back on save.
                txtFilingTime.Text = System.DateTime.Now.ToShortDateString();
                WebControl.SetDate(txtFilingTime);
                // An empty string means there are no existing member prices, so every rank input
                // is rendered blank.
                lblMemberRank.Text = BindRank("");
            }
        }
        #endregion

        #region checkCbx checked CheckPanels Visible
        /// <summary>
        /// 根据勾选项显示或隐藏对应的面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cbxItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Checkbox item i is paired with the panel whose ID is "pnlItem" + i, so the item
            // order must match the panel numbering 0 to 14 used by ltbSave_Click; e.g. checking
            // the item at index 4 shows pnlItem4.
            for (int i = 0; i < cbxItemList.Items.Count; i++)
            {
                // Walks exactly four levels: page children, their children, the form's children
                // and their children. A panel nested at any other depth is never found.
                foreach (System.Web.UI.Control item in this.Page.Controls)//第一层
                {
                    foreach (System.Web.UI.Control fromItem in item.Controls)//第二层
                    {
                        if (fromItem is System.Web.UI.HtmlControls.HtmlForm)
                        {
                            foreach (System.Web.UI.Control panelItem in fromItem.Controls)//第三层
                            {
                                foreach (System.Web.UI.Control Item in panelItem.Controls)//第四层
                                {
                                    if (Item is System.Web.UI.WebControls.Panel)
                                    {
                                        if (Item.ID == "pnlItem" + i)
                                        {
                                            // Unchecking hides the panel again, which also stops
                                            // ltbSave_Click from writing that field.
                                            Item.Visible = cbxItemList.Items[i].Selected ? true : false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region BindRank
        /// <summary>
        /// 会员名称绑定
        /// </summary>
        protected string BindRank(string memberPrice)
        {
            // Builds one table row per member rank. Each row has a price input named
            // txtPro_RatingDiscount and a hidden RatingID holding the rank Id; these shared names
            // are what MemberMank relies on to read the values back in the same order.
            string html = string.Empty;
            MemberRank mr = new MemberRank();
            DataTable dt = mr.GetList();
            if (dt.Rows.Count > 0)
            {
                StringBuilder result = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(memberPrice))
                    {
                        // memberPrice is the "rankId,price|" string MemberMank produces; e.g.
                        // "2,88|5,70|" gives the row with Id 5 the value 70, and a rank with no
                        // pair gets an empty value.
                        string[] arry1 = memberPrice.Split('|');
                        string result1 = string.Empty;
                        for (int j = 0; j < arry1.Length; j++)
                        {
                            string[] arry2 = arry1[j].ToString().Split(',');
                            if (arry2[0].ToString() == dt.Rows[i]["Id"].ToString())
                            {
                                result1 = arry2[1].ToString();
                                break;
                            }
                        }
                        result.Append("<tr><td  class=\"form_table_input_info\">" + dt.Rows[i]["Name"].ToString() + "价：</td><td><input type=\"text\"  name=\"txtPro_RatingDiscount\" id=\"txtPro_RatingDiscount" + i + "\" value='" + result1 + "'  Class=\"short_input\"  tip=\"为空表示价格按照等级的默认折扣来计算，也可以直接输入会员可以享受的价格\" validatetype=\"ifisfloat\" warning=\"选填\" error=\"该项为必须为数字\"/><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + dt.Rows[i]["Id"].ToString() + "\" /></td><td><div id='txtPro_RatingDiscount" + i + "Tip' ></div></td></tr>");
                    }
                    else
                    {
                        result.Append("<tr><td  class=\"form_table_input_info\">" + dt.Rows[i]["Name"].ToString() + "价：</td><td><input type=\"text\"  name=\"txtPro_RatingDiscount\" id=\"txtPro_RatingDiscount" + i + "\"  Class=\"short_input\"  tip=\"为空表示价格按照等级的默认折扣来计算，也可以直接输入会员可以享受的价格\" validatetype=\"ifisfloat\" warning=\"选填\" error=\"该项为必须为数字\"/><input id=\"RatingID\" name=\"RatingID\" type=\"hidden\" value=\"" + dt.Rows[i]["Id"].ToString() + "\" /></td><td><div id='txtPro_RatingDiscount" + i + "Tip' ></div></td></tr>");
                    }
                }
                html = result.ToString();
            }
            else
            {
                html = "";
            }
            return html;
        }

        /// <summary>
        /// 获取提交的会员价格设置
        /// </summary>
        /// <returns></returns>
        protected string MemberMank()
        {
            // Relies on the repeated inputs arriving as one comma-joined value per name in page
            // order, so element i of each array belongs to the same rank.
            string result = string.Empty;
            string Pro_RatingDiscount = PageRequest.GetFormString("txtPro_RatingDiscount");
            string RatingID = PageRequest.GetFormString("RatingID");
            if (!string.IsNullOrEmpty(RatingID))
            {
                string[] arry1 = RatingID.Split(',');
                string[] arry2 = Pro_RatingDiscount.Split(',');
                for (int i = 0; i < arry1.Length; i++)
                {
                    // Blank prices are dropped, so that rank uses its default discount; e.g.
                    // RatingID "2,5" with prices ",70" yields "5,70|". An all-blank form gives an
                    // empty string.
                    if (arry2[i] != string.Empty)
                    {
                        result += arry1[i] + "," + arry2[i] + "|";
                    }
                }
            }
            return result;
        } 
        #endregion

        #region UnitBind
        /// <summary>
        /// 单位绑定
        /// </summary>
        protected void UnitBind()
        {
            ProductUnit bll = new ProductUnit();
            // The always-true " 1=1" condition returns every unit. Both value and text are Name,
            // so a product stores the unit name rather than an id.
            List<QuameLor.Model.Product.ProductUnit> lst = bll.GetAll(" 1=1"); 
            this.ddlProUnit.DataValueField = "Name";
            this.ddlProUnit.DataTextField = "Name";
            this.ddlProUnit.DataSource = lst;
            this.ddlProUnit.DataBind();
        } 
        #endregion

        #region 服务器按钮事件
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ltbSave_Click(object sender, EventArgs e)
        {
            // barchId carries the products to change as comma-separated integer ids, e.g.
            // "12,15,20"; a missing value stops before anything is loaded.
            string productIdList = PageRequest.GetQueryString("barchId");
            if (string.IsNullOrEmpty(productIdList))
            {
                ltlMsg.Text = "操作失败，没有要更新的数据";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
                return;
            }
            string[] cplist = productIdList.Split(',');
            for (int i = 0; i < cplist.Length; i++)
            {
                ProductInfo pis = new ProductInfo();
                // The id conversion sits outside the try, so a non-numeric id throws out of the
                // handler instead of showing the format message.
                QuameLor.Model.Product.ProductInfo model = pis.GetModel(Convert.ToInt32(cplist[i]));
                try
                {
                    // Each field changes only when its panel is visible. Most text fields also
                    // need non-empty input, so leaving one blank keeps the product's current
                    // value.
                    if (pnlItem0.Visible)
                    {
                        model.pro_Area = hfid.Value;
                    }
                    if (pnlItem1.Visible)
                    {
                        model.pro_Unit = ddlProUnit.SelectedValue;
                    }
                    if (pnlItem2.Visible && txtModel.Text.Trim() != string.Empty)
                    {
                        model.pro_Model = txtModel.Text.Trim();
                    }
                    if (pnlItem3.Visible && txtKey.Text.Trim() != string.Empty)
                    {
                        model.pro_KeyWord = txtKey.Text.Trim();
                    }
                    // Sale type "0" leaves pricing alone. Type 1 writes the shop price, 2 the
                    // integral price and 3 both; an empty price box writes 0 rather than keeping
                    // the old price.
                    if (pnlItem4.Visible && ddlSaleType.SelectedValue != "0")
                    {
                        model.pro_SaleType = Convert.ToInt32(ddlSaleType.SelectedValue);
                        switch (ddlSaleType.SelectedValue)
                        {
                            case "1":
                                model.pro_ShopPrice = txtShopPrice.Text.Trim() != string.Empty ? Convert.ToDecimal(txtShopPrice.Text.Trim()) : 0;
                                break;
                            case "2":
                                model.pro_IntegralPrice = txtIntegral.Text.Trim() != string.Empty ? Convert.ToDecimal(txtIntegral.Text) : 0;
                                break;
                            case "3":
                                model.pro_ShopPrice = txtShopPrice.Text.Trim() != string.Empty ? Convert.ToDecimal(txtShopPrice.Text.Trim()) : 0;
                                model.pro_IntegralPrice = txtIntegral.Text.Trim() != string.Empty ? Convert.ToDecimal(txtIntegral.Text) : 0;
                                break;
                        }
                    }
                    if (pnlItem5.Visible && txtNo.Text.Trim() != string.Empty)
                    {
                        model.pro_NO = txtNo.Text.Trim();
                    }
                    // The whole member price string is replaced, so a rank left blank loses any
                    // price it had before.
                    if (pnlItem6.Visible)
                    {
                        //会员价格的设置
                        model.pro_RatingDiscount = MemberMank();
                    }
                    if (pnlItem7.Visible && txtDonateInteg.Text.Trim() != string.Empty)
                    {
                        model.pro_DonateIntegral = Convert.ToDecimal(txtDonateInteg.Text.Trim());
                    }
                    if (pnlItem8.Visible)
                    {
                        // Writes one flag per checkbox in list order, e.g. three items with only
                        // the second checked give "0|1|0|". Reordering the items therefore changes
                        // which flag is which.
                        string result = string.Empty;
                        for (int j = 0; j < chklstState.Items.Count; j++)
                        {
                            if (chklstState.Items[j].Selected)
                            {
                                result += "1|";
                            }
                            else
                            {
                                result += "0|";
                            }
                        }
                        model.pro_State = result;
                    }
                    if (pnlItem9.Visible)
                    {
                        // Same one-flag-per-item encoding as the state list above, stored in
                        // pro_Designation.
                        string result = string.Empty;
                        for (int j = 0; j < chklstMarking.Items.Count; j++)
                        {
                            if (chklstMarking.Items[j].Selected)
                            {
                                result += "1|";
                            }
                            else
                            {
                                result += "0|";
                            }
                        }
                        model.pro_Designation = result;
                    }
                    if (pnlItem10.Visible && txtStock.Text.Trim() != string.Empty)
                    {
                        model.pro_Stock = Convert.ToInt32(txtStock.Text.Trim());
                    }
                    if (pnlItem11.Visible && txtOnClick.Text.Trim() != string.Empty)
                    {
                        model.pro_OnClicks = Convert.ToInt32(txtOnClick.Text.Trim());
                    }
                    if (pnlItem12.Visible)
                    {
                        // There is no blank check here: an empty or unparsable date throws and
                        // lands in the catch.
                        model.pro_AutoUp = Convert.ToDateTime(txtFilingTime.Text.Trim());
                    }
                    if (pnlItem13.Visible && txtUpCount.Text.Trim() != string.Empty)
                    {
                        model.pro_AuditCount = Convert.ToInt32(txtUpCount.Text.Trim());
                    }
                    if (pnlItem14.Visible)
                    {
                        model.pro_IsAllowComment = Convert.ToInt32(rblIsAllowComment.SelectedValue);
                    }
                }
                catch
                {
                    // A conversion failure stops the batch at the current product, which is not
                    // saved. Products earlier in the id list have already been updated and stay
                    // changed.
                    ltlMsg.Text = "操作失败，请注意数据格式";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                    return;
                }
                // The timestamp and Update run only after the field block succeeded for this
                // product.
                model.pro_UpdateTime = DateTime.Now;
                pis.Update(model);
            }
            // The count is the number of ids in the query string, reached only when every product
            // went through.
            ltlMsg.Text = "更新成功，共更新" + cplist.Length.ToString() + "条数据";
            pnlMsg.Visible = true;
            pnlMsg.CssClass = "actionOk";
        }
        /// <summary>
        /// 优化配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ltbSave2_Click(object sender, EventArgs e)
        {
            // Writes the three meta text fields into every listed product with no panel check, so
            // empty boxes clear those fields.
            string productIdList = PageRequest.GetQueryString("barchId");
            ProductInfo pis = new ProductInfo();
            if (string.IsNullOrEmpty(productIdList))
            {
                ltlMsg.Text = "操作失败，没有要更新的数据";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
                return;
            }
            string[] cplist = productIdList.Split(',');
            for (int i = 0; i < cplist.Length; i++)
            {
                QuameLor.Model.Product.ProductInfo model = pis.GetModel(Convert.ToInt32(cplist[i]));
                try
                {
                    model.pro_MetaKeywords = txtOptimizationKey.Text;
                    model.pro_MetaDescription = txtOptimizationDescription.Text;
                    model.pro_MetaTitle = txtOptimizationtitle.Text;
                }
                
                catch
                {
                    ltlMsg.Text = "操作失败，请注意数据格式";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
                model.pro_UpdateTime = DateTime.Now;
                pis.Update(model);
            }
            ltlMsg.Text = "更新成功，共更新" + cplist.Length.ToString() + "条数据";
            pnlMsg.Visible = true;
            pnlMsg.CssClass = "actionOk";
        } 
        #endregion
    }
}
