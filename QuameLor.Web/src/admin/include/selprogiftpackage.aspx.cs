/*
 * Renders a pickable list of product classes for a selection dialog. On every load and on search,
 * GetList reads the rows from Productclass.GetCList through a DataByPage reader, builds an HTML
 * table, appends the page toolbar and writes the result into Literal1. Clicking a name calls
 * client-side SelectLable and sFiles with the cid and name, and a double-click calls ReturnValue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI; 
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls; 
using System.Data.SqlClient; 
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.BLL;
using QuameLor.Model.Product;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.include
{
    public partial class selprogiftpackage : System.Web.UI.Page
    {
        protected string str = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
         
            if (!IsPostBack)
            {
                // str is filled only on the first request; on a postback it keeps its empty
                // default.
                str = PageRequest.GetQueryString("w_s_pro_Designation");
            }
            GetList();
        }

        protected void GetList()
        {
            Table table = new Table();
            BLL.Product.Productclass bll = new BLL.Product.Productclass();
            DataByPage _dbp = bll.GetCList();
            table.AddHeadCol("90%", "类型名称");
            table.AddHeadCol("10%", "ID");
            table.AddRow();
            using (SqlDataReader dr = _dbp.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        // The name is first JavaScript-string-encoded and then attribute-encoded
                        // because it sits in a quoted script argument inside an HTML attribute;
                        // the visible text is HTML-encoded on its own.
                        table.AddCol("<span id='" + dr["cid"].ToString() + "' style='cursor:pointer' ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + dr["cid"].ToString() + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["name"].ToString())) + "');\">" + HttpUtility.HtmlEncode(dr["name"].ToString()) + "</span>");
                        table.AddCol(dr["cid"].ToString());
                        table.AddRow();
                    }

            }
            string strTables = table.GetTable() + _dbp.PageToolBar;
            // The reader is already closed by the using block; disposing _dbp after building the
            // string frees the rest of it.
            _dbp.Dispose();
            _dbp = null;
            Literal1.Text = strTables;
        }

        protected  void lbSearch_Click(object sender, EventArgs e)
        {
            GetList();
        }
    }
}
