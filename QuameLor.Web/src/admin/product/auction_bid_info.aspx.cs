/*
 * Builds an admin list of auction bids as an HTML table and puts it in Literal1, giving each row
 * actions that depend on its auction's state. On the first request, a positive product id from the
 * query string sets the page caption. GetList then reads the paged bid rows. For each row it
 * fetches the auction, the product name and the product's highest price, so a page of N bids makes
 * about 3N lookups. Postbacks leave the list as it is.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QuameLor.Web.UI;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Common.Common;
using QuameLor.BLL.Product;
using QuameLor.BLL;
using System.Data.SqlClient;

namespace QuameLor.Web.admin.product
{
    public partial class auction_bid_info : System.Web.UI.Page
    {
        #region===================================> Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only a positive id sets the caption. Otherwise the label keeps its markup text,
                // and the list is still built without this id.
                int pid = PageRequest.GetQueryInt("w_d_productid");

                if (pid > 0)
                {
                    // The product name is HTML-encoded before the fixed suffix is added, since
                    // Text is written into the page as markup.
                    lbProductName.Text = HttpUtility.HtmlEncode(ProductName(pid.ToString())) + "的出价记录";
                }
                GetList();
            }
        }
        #endregion
        #region======================================> GetList

        protected void GetList()
        {
            SysParameter SysRs = new SysParameter();
            //设置表头
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            Product_Auction_Bid bll = new Product_Auction_Bid();
            // The same paging object supplies both the row reader and the PageToolBar markup. So
            // it is disposed only after both are used.
            DataByPage db = bll.GetListByPage();
            QuameLor.BLL.Product.ProductAuction auction_bll = new ProductAuction();
            QuameLor.Model.Product.ProductAuction auction_mod = null;

            table.AddHeadCol("10%", "拍卖编号");
            table.AddHeadCol("10%", "客户姓名");
            table.AddHeadCol("15%", "订单编号");
            table.AddHeadCol("20%", "商品名称");
            table.AddHeadCol("5%", "价格");
            table.AddHeadCol("10%", "拍卖日期");
            table.AddHeadCol("10%", "状态");
            table.AddHeadCol("20%", "操作");
            // This AddRow closes the header row. Each data row below is closed the same way.
            table.AddRow();

            string productid = string.Empty;
            using (SqlDataReader reader = db.DataReader)
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // The id is kept as text because ProductName and maxValues take a string.
                        // Only the auction lookup converts it, and that throws on a non-numeric
                        // value.
                        productid = reader["productid"].ToString();
                        // Looks up the auction once for every bid row, keyed by the bid's product
                        // id.
                        auction_mod = auction_bll.GetModelProductID(Convert.ToInt32(productid));

                        table.AddCol("No." + HttpUtility.HtmlEncode(reader["id"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(reader["username"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(reader["orderno"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(ProductName(productid)));
                        table.AddCol(HttpUtility.HtmlEncode(reader["price"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(reader["datetime"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(reader["state"].ToString()));

                        // A bid whose auction exists but has not yet ended gets no action cell.
                        // Its row ends after the state column.
                        if (auction_mod != null)
                        {
                            // Row actions apply only once the auction's end time is at or before
                            // now.
                            if (Convert.ToDateTime(auction_mod.EndTime) <= DateTime.Now)
                            {
                                // The bid whose price text equals the highest price for the
                                // product is the winning bid. It can't be deleted and is offered
                                // for conversion to an order. Other bids on an ended auction can
                                // be deleted.
                                if (bll.maxValues("price", productid) == reader["price"].ToString())
                                {
                                    table.AddCol("<span style='color:#666666'>删除</span>&nbsp;<a href=''>转成拍卖订单</a>");
                                }
                                else
                                {
                                    // The client Del handler gets the bid id and the clicked link
                                    // element.
                                    table.AddCol(String.Format("<a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>&nbsp;<span style='color:#666666'>转成拍卖订单</span>", reader["id"].ToString()));
                                }
                            }
                        }
                        else
                        {
                            // A bid with no auction record gets both actions greyed out.
                            table.AddCol("<span style='color:#666666'>删除</span>&nbsp;<span style='color:#666666'>转成拍卖订单</span>");
                        }

                        table.AddRow();
                    }
                }
            }

            // The pager toolbar goes straight after the table markup.
            string str = table.GetTable() + db.PageToolBar;

            //释放资源
            db.Dispose();
            db = null;

            Literal1.Text = str;
        }
        #endregion
        #region===================================> ProductName 获得商品名称
        /// <summary>
        /// Called once for the caption and again for every row. Each call makes a new product
        /// lookup, with no caching.
        /// </summary>
        protected string ProductName(string productid)
        {

            string ProductName = string.Empty;
            // Returned when the id is empty, the product is not found, or its name is empty.
            string strResult = "暂无商品";


            if (!string.IsNullOrEmpty(productid))
            {
                ProductInfo productbll = new ProductInfo();
                // Convert.ToInt32 throws on an id that isn't numeric.
                QuameLor.Model.Product.ProductInfo productmodel = productbll.GetModel(Convert.ToInt32(productid));
                if (productmodel != null)
                {
                    ProductName = productmodel.pro_Name;
                }

                if (!string.IsNullOrEmpty(ProductName))
                {
                    strResult = ProductName;
                }
            }

            return strResult;

        }
        #endregion
    }
}
