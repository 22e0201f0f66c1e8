/*
 * Renders a product picker table in which each row shows a product name and its stock followed by
 * its unit. The query value w_s_pro_Designation is read on the first request and kept in
 * ViewState, so postbacks reuse it. When that value is 3, 5 or 7, a product already found through
 * Product_IntegratePurchas, ProductAuction or OrderCardInfo respectively is shown greyed out
 * without handlers. Every other row carries click and double-click handlers that pass the product
 * id and name to page script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.BLL.Product;
using QuameLor.Common;
using QuameLor.BLL.OrderCard;

namespace QuameLor.Web.admin.include
{
    public partial class selproductinfo : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the designation for the whole request. Page_Load sets it before GetList reads it.
        /// </summary>
        protected string str = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                str = PageRequest.GetQueryString("w_s_pro_Designation");
                ViewState["w_s_pro_Designation"] = str;
            }
            else
            {
                str = Convert.ToString(ViewState["w_s_pro_Designation"]);
            }
            // The list is rebuilt on every load, postbacks included.
            GetList();
        }
        protected void GetList()
        {
            SysParameter sp = new SysParameter();
            QuameLor.Common.WebPage.Table tb = new QuameLor.Common.WebPage.Table();
            ProductInfo bll = new ProductInfo();
            DataByPage dp = bll.GetList();
            ProductAuction bllp = new ProductAuction();
            Product_IntegratePurchas bllpi = new Product_IntegratePurchas();
            OrderCardInfo bllocl = new OrderCardInfo();
            tb.AddHeadCol("90%","商品名称");
            tb.AddHeadCol("10%","库存");
            tb.AddRow();
            using (System.Data.SqlClient.SqlDataReader reader = dp.DataReader)
            {
                if (reader != null)
                while (reader.Read())
                {
                    bool b = false;
                    // Any other value, including an empty one, leaves b false, so every product
                    // can be selected.
                    switch (str)
                    {
                        case "3":
                            // A non-null model for this product id means it is already linked and
                            // must not be picked again.
                            if (bllpi.GetModelProductID(Convert.ToInt32(reader["pro_ID"].ToString())) != null)
                            {
                                b = true;
                            }
                            break;
                        case "5":
                            if (bllp.GetModelProductID(Convert.ToInt32(reader["pro_ID"].ToString())) != null)
                            {
                                b = true;
                            }
                            break;
                        case "7":
                            if (bllocl.GetModelProductID(Convert.ToInt32(reader["pro_ID"].ToString())) != null)
                            {
                                b = true;
                            }
                            break;
                    }
                    if (b)
                    {
                        tb.AddCol("<span style='color:#666666'>" + HttpUtility.HtmlEncode(reader["pro_Name"].ToString()) + "</span>");
                    }
                    else
                    {
                        // The name is JavaScript-string encoded and then attribute encoded for the
                        // onClick argument, and HTML encoded separately for the visible text.
                        tb.AddCol("<span id='" + reader["pro_ID"].ToString() + "' style='cursor:pointer' ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + reader["pro_ID"].ToString() + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(reader["pro_Name"].ToString())) + "');\">" + HttpUtility.HtmlEncode(reader["pro_Name"].ToString()) + "</span>");
                    }
                    tb.AddCol(string.Format("{0}{1}", reader["pro_Stock"].ToString(), reader["pro_Unit"].ToString()));
                    tb.AddRow();
                }
            }
            // The paging toolbar from the same paged query follows the table, and the paged object
            // is then disposed.
            string sRe = tb.GetTable() + dp.PageToolBar;
            dp.Dispose();
            dp = null;
            Literal1.Text = sRe;
        }
        protected void lbSearch_Click(object sender, EventArgs e)
        {
            GetList();
        }
    }
}
