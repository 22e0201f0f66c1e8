/*
 * Renders the admin list of integrate-purchase records as an HTML table and also handles a delete
 * command posted to the same page. On a first request without commands, GetList reads one page of
 * records from Product_IntegratePurchas. It totals sign-ups per product through
 * Product_SendGroupBuyInfo and GroupBuy_OnlineSignUpInfo and adds a view link built by
 * ProductClassID. A non-postback request carrying non-empty Option and id form fields instead runs
 * del, writes a short reply and ends the response, so no table is rendered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuameLor.Model.Product;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Product;

namespace QuameLor.Web.admin.product
{
    public partial class product_integratepurchas_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both the command path and the first render run only outside a postback; on postback
            // the search button handler refills the list.
            if (!IsPostBack)
            {

                // Both fields must be non-empty to take the command path; an option other than del
                // still ends the response, with an empty body.
                if (QuameLor.Common.WebPage.PageRequest.GetFormString("Option") != String.Empty
                    && QuameLor.Common.WebPage.PageRequest.GetFormString("id") != String.Empty)
                {
                    string option = Request.Form["Option"].Trim();
                    string id = QuameLor.Common.WebPage.PageRequest.GetFormString("id");
                    if (option == "del") { del(id); }
                    // Ends the response so the page markup is not sent after the reply that del
                    // wrote.
                    Response.End();
                }
                else
                {
                    QuameLor.Common.WebPage.WebControl.SetDate(w_g_startime);
                    QuameLor.Common.WebPage.WebControl.SetDate(w_e_endtime);
                    Literal1.Text = GetList();
                }
            }
        }

        #region 列表
        protected string GetList()
        {
            QuameLor.Web.UI.SysParameter param = new QuameLor.Web.UI.SysParameter();

            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.Product_IntegratePurchas action = new QuameLor.BLL.Product.Product_IntegratePurchas();
            // The returned DataByPage owns both the reader and the pager markup; it is disposed
            // only after PageToolBar has been read.
            QuameLor.Common.DataBase.DataByPage dataByPage = action.GetList();

            QuameLor.BLL.Product.Product_SendGroupBuyInfo SendBuyAction = new QuameLor.BLL.Product.Product_SendGroupBuyInfo();
            QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo signUpAction = new QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo();
            DataTable signUpDt = null;

            // The header checkbox calls CheckAll in page script, and each row checkbox carries its
            // record id as its value.
            table.AddHeadCol("8%", "序号<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" />");
            table.AddHeadCol("15%", "商品名称");
            table.AddHeadCol("12%", "开始时间");
            table.AddHeadCol("12%", "结束时间");
            table.AddHeadCol("8%", "保证金");
            table.AddHeadCol("8%", "限购数量");
            table.AddHeadCol("8%", "赠送积分");
            table.AddHeadCol("10%", "已报名人数");
            table.AddHeadCol("17%", "操作");
            table.AddRow();

            using (SqlDataReader rdr = dataByPage.DataReader)
            {
                int pageindex = QuameLor.Common.WebPage.PageRequest.GetInt("pageindex");
                // A missing or non-positive page index is treated as page 1.
                if (pageindex < 1) { pageindex = 1; }

                int r = 0;
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        //团购活动已报名人数
                        int takingPartInCount = 0;
                        // Only the first group-buy row for the product is used, and signupcount is
                        // summed over its activity rows, so rows of 3 and 5 show 8; a product with
                        // no group-buy row shows 0.
                        DataTable productIDDt = SendBuyAction.GetGroupBuyList(rdr["productid"].ToString());
                        if (productIDDt.Rows.Count > 0)
                        {
                            signUpDt = signUpAction.GetActivityList(productIDDt.Rows[0]["id"].ToString());
                            if (signUpDt.Rows.Count > 0)
                            {
                                for (int i = 0; i < signUpDt.Rows.Count; i++)
                                {
                                    takingPartInCount += Convert.ToInt32(signUpDt.Rows[i]["signupcount"].ToString());
                                }
                            }
                        }

                        r++;
                        // Running row number across pages: on page 2 the third row gets 15*(2-1)+3
                        // = 18.
                        string xh = (15 * (pageindex - 1) + r).ToString();
                        table.AddCol(xh + "<input ID=\"cBox\" type=\"checkbox\" value=\"" + rdr["id"].ToString() + "\" />");
                        table.AddCol(rdr["productName"].ToString());
                        table.AddCol(rdr["startime"].ToString());
                        table.AddCol(rdr["endtime"].ToString());
                        table.AddCol(rdr["deposit"].ToString());
                        table.AddCol(rdr["count"].ToString());
                        table.AddCol(rdr["donateintegral"].ToString());
                        table.AddCol(takingPartInCount.ToString());
                        // Slot {0} is the record id for edit and Del, {1} is the product id for
                        // the application link, and {2} is the view link from ProductClassID.
                        table.AddCol(string.Format("<a href=product_integratepurchas_edit.aspx?q_id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a> {2} <a href='sendgroupbuyinfo_list.aspx?w_d_productid={1}'>申请信息</a>", rdr["id"].ToString(), rdr["productid"].ToString(), ProductClassID(rdr["productid"].ToString())));
                        table.AddRow();
                    }
                }
            }
            // The pager toolbar is appended after the table, before the DataByPage is released.
            string list = table.GetTable() + dataByPage.PageToolBar;
            dataByPage.Dispose();
            dataByPage = null;
            return list;
        }

        /// <summary>
        /// Returns a grey, unlinked label when the id is empty or no product model is found,
        /// otherwise a link to product_edit.aspx carrying the product's pro_CID and id; a
        /// non-numeric id makes Convert.ToInt32 throw.
        /// </summary>
        protected string ProductClassID(string ID)
        {
            string quote = "<span style='color:#666666'>查看</span>";

            if (!String.IsNullOrEmpty(ID))
            {
                QuameLor.BLL.Product.ProductInfo bll = new QuameLor.BLL.Product.ProductInfo();
                QuameLor.Model.Product.ProductInfo model = bll.GetModel(Convert.ToInt32(ID));
                if (model != null)
                {
                    quote = "<a href='product_edit.aspx?cid=" + model.pro_CID + "&id=" + ID + "'>查看</a>";
                }
            }
            return quote;
        }
        #endregion


        #region 刪除
        /// <summary>
        /// Turns a list such as "4, 7,9" into "4,7,9" from parsed integers; if any part fails to
        /// parse it returns before deleting anything and writes no reply, so the caller gets an
        /// empty body.
        /// </summary>
        private void del(string id)
        {
            List<string> ids = new List<string>();
            foreach (string part in id.Split(','))
            {
                int value;
                if (!int.TryParse(part.Trim(), out value)) { return; }
                ids.Add(value.ToString());
            }
            QuameLor.BLL.Product.Product_IntegratePurchas bll = new QuameLor.BLL.Product.Product_IntegratePurchas();
            bll.Delete(string.Join(",", ids.ToArray()));
            Response.Write("ok");
        }
        #endregion
        #region [loadData]
        /// <summary>
        /// Rebuilds the list on the search button's postback.
        /// </summary>
        protected void hlSearch_Click(object sender, EventArgs e)
        {
            Literal1.Text = GetList();
        }
        #endregion
    }
}
