/*
 * Serves the gift group admin list and also answers small form posts that change a single group. A
 * post carrying both Option and id runs one of delete, sort or enable toggle, writes "ok" and ends
 * the response, so the caller receives only that text. Any other request renders the paged HTML
 * table built by GetList on its first load. Every action creates its own ProGiftGroup business
 * object, and no state is kept between requests.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
using System.Data.SqlClient;
using QuameLor.BLL.Product;


namespace QuameLor.Web.admin.product
{
    public partial class product_giftgroup_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be non-empty. If the Option value is not del, sort or isuse,
            // nothing is written, and the response still ends with an empty body.
            if (PageRequest.GetFormString("Option") != string.Empty
                && PageRequest.GetFormString("id") != string.Empty)
            {
                string opt = Request.Form["Option"].Trim();
                int cid = PageRequest.GetFormInt("id");
                if (opt == "del")
                {
                    Del(cid.ToString());
                }
                else if (opt == "sort")
                {
                    int sort = PageRequest.GetFormInt("SortID");
                    SetSort(cid, sort);
                }
                else if (opt == "isuse")
                {
                    SetUse(cid);
                }
                // Ending here stops the page lifecycle, so no page markup follows the "ok" text
                // written by the handlers.
                Response.End();
            }
            else
            {
                // A postback leaves lblList as it is, which relies on the literal keeping its text
                // across postbacks.
                if (!this.Page.IsPostBack)
                {
                    lblList.Text = this.GetList();
                }
            }
        }

        /// <summary>
        /// Builds the header row first, then one row per record from the data reader. It returns
        /// the table HTML followed by the pager markup from the same DataByPage result.
        /// </summary>
        protected string GetList()
        {
            //申明一个表格类，调用AddHeadCol()单元格列头方法，将表头标题一个个加入表头单元格
            QuameLor.Common.WebPage.Table strTable = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.ProGiftGroup bll = new QuameLor.BLL.Product.ProGiftGroup();
            DataByPage dp = bll.GetList();
            strTable.AddHeadCol("", "组ID");
            strTable.AddHeadCol("", "礼品包组名称");
            strTable.AddHeadCol("", "类型CID");
            strTable.AddHeadCol("", "是否可用");
            strTable.AddHeadCol("", "操作");
            strTable.AddRow();
            // The using block disposes the reader once the rows have been read. The DataByPage
            // object is disposed separately after the table has been assembled.
            using (SqlDataReader dr = dp.DataReader)
            {
                // A missing or non-positive pageindex is treated as page 1, so the row numbers
                // start at 1.
                int page = PageRequest.GetInt("pageindex");
                if (page < 1)
                {
                    page = 1;
                }
                int i = 0;
                // A null reader produces a table with only the header row, and the pager markup is
                // still appended after it.
                if (dr != null)
                    while (dr.Read())
                    {
                        i++;
                        // The displayed number continues across pages. For example, on page 2 the
                        // first row shows 15*(2-1)+1 = 16.
                        string s = (15 * (page - 1) + i).ToString();
                        // The label shows the running number and carries the record id and current
                        // sort value as the cid and sort attributes.
                        strTable.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", s, dr["id"].ToString(), dr["sort"].ToString()));
                        strTable.AddCol( dr["GroupName"].ToString());
                        strTable.AddCol(dr["Groupcid"].ToString());
                        // The image file name is the raw state value, and the same value is copied
                        // to the isuse attribute next to the record id.
                        strTable.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(), dr["state"].ToString()));
                        strTable.AddCol(string.Format("<a href=product_giftgroup_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", dr["id"].ToString()));
                        strTable.AddRow();
                    }
            }

            string table = strTable.GetTable() + dp.PageToolBar;
            dp.Dispose();
            dp = null;
            return table;
        }

        private void Del(string id)
        {
            QuameLor.BLL.Product.ProGiftGroup bll = new QuameLor.BLL.Product.ProGiftGroup();
            bll.Delete(id);
            Response.Write("ok");
        }

        private void SetSort(int id, int sort)
        {
            QuameLor.BLL.Product.ProGiftGroup bll = new QuameLor.BLL.Product.ProGiftGroup();
            bll.Amend(id, "sort", sort);
            Response.Write("ok");
        }

        /// <summary>
        /// Reads the current record and flips its state: 0 becomes 1, and any other value becomes
        /// 0. Both branches reply "ok".
        /// </summary>
        private void SetUse(int id)
        {
            QuameLor.BLL.Product.ProGiftGroup bll = new QuameLor.BLL.Product.ProGiftGroup();
            QuameLor.Model.Product.ProGiftGroup a = bll.GetModelByID(id);
            if (a.State == 0)
            {
                bll.Amend(id, "state", 1);
                Response.Write("ok");
            }
            else
            {
                bll.Amend(id, "state", 0);
                Response.Write("ok");
            }
        }

    }
}
