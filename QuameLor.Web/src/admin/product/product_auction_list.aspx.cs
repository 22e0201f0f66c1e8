/*
 * Admin list of product auctions, with two modes. A normal first load renders a paged HTML table
 * into Literal1. A post carrying both Option and id acts as a script endpoint: it deletes
 * auctions, writes "ok" and ends the response before any page markup is rendered. Each table row
 * links to the edit page, an in-page delete call, the product's own page and the bid history.
 */
namespace QuameLor.Web.admin.product {
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using QuameLor.Common.WebPage;
    using QuameLor.BLL.Product;
    using QuameLor.Web.UI;

    public class product_auction_list : System.Web.UI.Page {
        protected void Page_Load (object sender, EventArgs e) {
            if (!IsPostBack) {
                // Both fields must be non-empty to enter this branch. A post whose Option is
                // anything other than "del" still ends the response, with an empty body.
                if ((PageRequest.GetFormString("Option") != "") && (PageRequest.GetFormString("id") != "")) {
                    string tag = Request.Form["Option"].Trim();
                    string strIdList = PageRequest.GetFormString("id");
                    if (tag == "del") {
                        del(strIdList);
                    }
                    Response.End();
                } else {
                    QuameLor.Common.WebPage.WebControl.SetDate(w_g_starttime);
                    QuameLor.Common.WebPage.WebControl.SetDate(w_e_endtime);
                    Literal1.Text = GetList();
                }
            }
        }
        /// <summary>
        /// 默认显示列表数据
        /// </summary>
        protected string GetList () {
            SysParameter para = new SysParameter();
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.ProductAuction bll = new QuameLor.BLL.Product.ProductAuction();
            QuameLor.Common.DataBase.DataByPage marqueeDb = bll.GetList();
            table.AddHeadCol("8%", "序号<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" />");
            table.AddHeadCol("10%", "拍卖名称");
            table.AddHeadCol("15%", "商品名称");
            table.AddHeadCol("12%", "开始时间");
            table.AddHeadCol("12%", "结束时间");
            table.AddHeadCol("8%", "保证金");
            table.AddHeadCol("8%", "起拍价");
            table.AddHeadCol("8%", "加价幅度");
            table.AddHeadCol("17%", "操作");
            table.AddRow();
            // The using block disposes the reader even if a row fails. A null reader leaves a
            // table with only the header row.
            using (SqlDataReader dr = marqueeDb.DataReader) {
                int tPage = PageRequest.GetInt("pageindex");
                // A missing or invalid pageindex is treated as page 1.
                if (tPage < 1) { tPage = 1; }
                int n = 0;
                string ids;
                if (dr != null) {
                    while (dr.Read()) {
                        n++;
                        // Row numbers continue across pages and assume 15 rows per page; for
                        // example, the second row on page 3 is numbered 15*2+2 = 32.
                        ids = (15 * (tPage - 1) + n).ToString();
                        table.AddCol(ids + "<input ID=\"cBox\" type=\"checkbox\" value=\"" + dr["id"].ToString() + "\" />");
                        table.AddCol(dr["auctionname"].ToString());
                        table.AddCol(dr["productName"].ToString());
                        table.AddCol(dr["starttime"].ToString());
                        table.AddCol(dr["endtime"].ToString());
                        table.AddCol(dr["deposit"].ToString());
                        table.AddCol(dr["price"].ToString());
                        table.AddCol(dr["pricerange"].ToString());
                        // {0} is the auction id, used by both the edit link and Del. {1} is the
                        // product id, used for the bid history. {2} is the product link built by
                        // ProductClassID, which runs one product lookup per row.
                        table.AddCol(string.Format("<a href=product_auction_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a><br> {2} <a href='auction_bid_info.aspx?w_d_productid={1}'>出价记录</a>", dr["id"].ToString(), dr["productid"].ToString(), ProductClassID(dr["productid"].ToString())));
                        table.AddRow();
                    }
                }
            }
            // The pager markup is appended after the table, and PageToolBar is read before
            // marqueeDb is disposed.
            string strhtmlList = table.GetTable() + marqueeDb.PageToolBar;
            // 释放
            marqueeDb.Dispose();
            marqueeDb = null;
            return strhtmlList;
        }

        /// <summary>
        /// Returns a grey, unlinked label when ID is empty or no product matches. Otherwise it
        /// returns a link to product_edit.aspx carrying the product's pro_CID and id. A non-numeric
        /// ID makes Convert.ToInt32 throw.
        /// </summary>
        protected string ProductClassID (string ID) {
            string rtnStr = "<span style='color:#666666'>查看</span>";
            if (!string.IsNullOrEmpty(ID)) {
                BLL.Product.ProductInfo bll = new BLL.Product.ProductInfo();
                Model.Product.ProductInfo model = bll.GetModel(Convert.ToInt32(ID));
                if (model != null) {
                    rtnStr = "<a href='product_edit.aspx?cid=" + model.pro_CID + "&id=" + ID + "'>查看</a>";
                }
            }
            return rtnStr;
        }

        /// <summary>
        /// The posted id string is passed unchanged to ProductAuction.Delete. "ok" becomes the
        /// whole response body because Page_Load ends the response right after.
        /// </summary>
        private void del (string id) {
            ProductAuction bll = new ProductAuction();
            bll.Delete(id);
            Response.Write("ok");
        }
        /// <summary>
        /// Page_Load builds the list only on the first load, so a search postback has to rebuild it
        /// here.
        /// </summary>
        protected void hlSearch_Click (object sender, EventArgs e) {
            Literal1.Text = GetList();
        }

        protected TextBox w_l_auctionname;
        protected TextBox w_l_productname;
        protected TextBox w_g_starttime;
        protected TextBox w_e_endtime;
        protected LinkButton hlSearch;
        protected Literal Literal1;
    }
}
