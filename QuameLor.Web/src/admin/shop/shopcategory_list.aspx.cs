/*
 * Lists shop categories and handles small form posts made from the list. When the form carries
 * both Option and id, the page deletes a category, changes its sort value or toggles its use flag,
 * writes "ok" and ends the response without rendering. Otherwise, on first load or a search click,
 * it builds an HTML table of categories with the paging toolbar into lblList.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Shop;
using QuameLor.BLL.Product;

namespace QuameLor.Web.admin.shop
{
    public partial class shopcategory_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both Option and id must be non-empty; otherwise the request is treated as a normal
            // page view.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string op = Request.Form["Option"].Trim();//操作，删除，排序
                int id = PageRequest.GetFormInt("id");
                if (op == "del")
                {
                    Del(id.ToString());
                }
                else if (op == "sort")
                {
                    int sort = PageRequest.GetFormInt("SortID");
                    SetSort(id, sort);
                }
                else if (op == "isuse")
                {
                    SetUse(id);
                }
                // Ending here means the caller receives only "ok", or an empty body for an unknown
                // option, instead of the page markup.
                Response.End();
            }
            else if (Page.IsPostBack == false)
            {
                lblList.Text = GetList();
            }
        }
        //获取产品数据
        protected string GetList()
        {
            QuameLor.Common.WebPage.Table ta = new QuameLor.Common.WebPage.Table();
            ShopCategory sca = new ShopCategory();
            
            DataByPage dp = sca.GetList();
            ta.AddHeadCol("", "序号");
            ta.AddHeadCol("", "类别名称");
            ta.AddHeadCol("", "是否使用");
            ta.AddHeadCol("", "优先级");
            ta.AddHeadCol("", "添加时间");
            ta.AddHeadCol("", "操作");
            ta.AddRow();//添加行
            using (SqlDataReader dr = dp.DataReader)
            {
                // A missing or invalid page index is clamped to 1, so numbering starts at 1.
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1)
                {
                    pageindex = 1;
                }
                int i = 0;//序号
                if (dr != null)
                    while (dr.Read())
                    {
                        i++;
                        // Numbering assumes 15 rows per page. For example, the 4th row on page 3
                        // is numbered 15 × 2 + 4 = 34.
                        string number = (15 * (pageindex - 1) + i).ToString();
                        ta.AddCol(number);
                        ta.AddCol(HttpUtility.HtmlEncode(dr["name"].ToString()));
                        // The status image file is named after the isuse value, and clicking it
                        // calls SetIsUser with the category id.
                        ta.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{0}.gif' style=\"cursor:pointer;\" onclick='SetIsUser({1})' alt='点击改变状态'/>", dr["isuse"].ToString(), dr["id"].ToString()));
                        // Each sort box carries the category id in its element id, and leaving the
                        // box calls SetSort for that id.
                        ta.AddCol(string.Format("<input id='txtSort{0}' value='{1}' size='5' onblur='SetSort({0})'/>", dr["id"].ToString(), dr["sort"].ToString()));
                        ta.AddCol(dr["adddate"].ToString());
                        ta.AddCol(string.Format("<a href=shopcategory_edite.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", dr["id"].ToString()));
                        ta.AddRow();
                    }
            }
            string tab = ta.GetTable() + dp.PageToolBar;
            // Disposed after the using block has closed the reader.
            dp.Dispose(); dp = null;
            return tab;
        }
        //删除
        private void Del(string id)
        {
            ShopCategory sca = new ShopCategory();
            sca.Delete(id);
            Response.Write("ok");
        }
        //排序
        private void SetSort(int id, int sort)
        {
            ShopCategory sca = new ShopCategory();
            sca.Amend(id, "sort", sort);
            Response.Write("ok");
        }
        //设置使用状态
        private void SetUse(int id)
        {
            ShopCategory sca = new ShopCategory();
            QuameLor.Model.Shop.ShopCategory shopcategory = sca.GetModelByID(id);
            // The flag is toggled: 0 becomes 1, and any other value becomes 0.
            if (shopcategory.IsUse == 0)
            {
                sca.Amend(id, "isuse", 1);
                Response.Write("ok");
            }
            else
            {
                sca.Amend(id, "isuse", 0);
                Response.Write("ok");
            }
        }
        //搜索
        protected void lbtnSearch_Click(object sender, EventArgs e)
        {
            // Rebuilds the full list; the name box is not read here.
            lblList.Text = GetList();
        }

    }
}
