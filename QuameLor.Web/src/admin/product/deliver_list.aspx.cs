/*
 * Admin page that lists delivery methods with a running number, name, in-use icon, price, and edit
 * and delete links. The same page takes client commands: any request that posts an "Option" and a
 * positive "id" runs "del", "sort" or "isuse", writes "ok" and ends the response. Because this
 * check comes before the postback test, commands are handled on postbacks too. Otherwise only the
 * first load, or the search button, renders the table through GetList. Each command helper creates
 * its own Deliver instance.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.BLL.Product;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;

namespace QuameLor.Web.admin.product
{
    public class deliver_list : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.HyperLink returnLink;
        protected System.Web.UI.WebControls.TextBox w_l_name;
        protected System.Web.UI.WebControls.LinkButton lbtnSearch;
        protected System.Web.UI.WebControls.Literal lblList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // An id of zero or less skips the command branch entirely. An Option that matches none
            // of the three commands still ends the response, with an empty body.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string Option = Request.Form["Option"].Trim();
                int Id = PageRequest.GetFormInt("id");
                if (Option == "del")
                {
                    Del(Id.ToString());
                }
                else if (Option == "sort")
                {
                    // The new sort number comes from the "SortID" form field.
                    int Sort = PageRequest.GetFormInt("SortID");
                    SetSort(Id, Sort);
                }
                else if (Option == "isuse")
                {
                    SetUse(Id);
                }

                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                lblList.Text = GetList();
            }
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <returns></returns>
        protected string GetList()
        {
            QuameLor.Common.WebPage.Table t = new QuameLor.Common.WebPage.Table();
            var bll = new Deliver();
            DataByPage db = bll.GetList();
            t.AddHeadCol("", "序号");
            t.AddHeadCol("", "名称");
            t.AddHeadCol("", "是否使用");
            t.AddHeadCol("", "价格");
            t.AddHeadCol("", "操作");
            t.AddRow();
            using (SqlDataReader reader = db.DataReader)
            {
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1)
                {
                    pageindex = 1;
                }
                int i = 0;
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        i++;
                        // The running number continues across pages of 15 rows: on page 3, the
                        // second row gets 15*2+2 = 32. A missing or non-positive pageindex counts
                        // as page 1.
                        string ssid = (15 * (pageindex - 1) + i).ToString();
                        // The label carries the row id and sort value as attributes, and its
                        // tooltip shows the sort number.
                        t.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", ssid, reader["id"].ToString(), reader["sort"].ToString()));
                        t.AddCol(reader["name"].ToString());
                        // The icon file name is the raw isused value, so the image follows the
                        // flag. The cid and isuse attributes are what the isUse handler reads.
                        t.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否使用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", reader["id"].ToString(), reader["isused"].ToString()));
                        t.AddCol(reader["inceptprice"].ToString());
                        t.AddCol(string.Format("<a href=deliver_edite.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", reader["id"].ToString()));
                        t.AddRow();
                    }
                }
            }
            string s = t.GetTable() + db.PageToolBar;
            db.Dispose();
            db = null;
            return s;
        }


        private void Del(string id)
        {
            Deliver bll = new Deliver();
            bll.Delete(id);
            Response.Write("ok");
        }

        private void SetSort(int id, int sort)
        {
            Deliver bll = new Deliver();
            bll.Amend(id, "sort", sort);
            Response.Write("ok");
        }

        private void SetUse(int id)
        {
            Deliver bll = new Deliver();
            var models = bll.GetModelByID(id);
            // SetUse toggles the flag: 0 becomes 1, and any other value becomes 0. Both branches
            // reply "ok".
            if (models.IsUsed == 0)
            {
                bll.Amend(id, "isused", 1);
                Response.Write("ok");
            }
            else
            {
                bll.Amend(id, "isused", 0);
                Response.Write("ok");
            }
        }


        protected void lbtnSearch_Click(object sender, EventArgs e)
        {
            // GetList takes no arguments, so the search re-renders the list with the same query.
            lblList.Text = GetList();
        }
    }
}
