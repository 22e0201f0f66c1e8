/*
 * Lists the stored receiving addresses as a paged HTML table in an admin page, and also answers an
 * Ajax delete request. On a first, non-postback request that carries both the Option and id form
 * fields, Page_Load treats the call as Ajax: for Option "del" it passes the ids to Del, which
 * deletes them and writes "ok", and then it ends the response without rendering the page. Any
 * other first request renders GetList into lblList, and the search button rebuilds that same list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model;
using QuameLor.BLL.Accessories;
using System.Data.SqlClient;
using QuameLor.Web.UI;

namespace QuameLor.Web.admin.accessories
{
    public partial class ReciveAddress : System.Web.UI.Page
    {
        private QuameLor.BLL.Member.ReceAddress bll = new QuameLor.BLL.Member.ReceAddress();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both form values must be non-empty for the Ajax path; if either is missing, the
                // normal list view is rendered instead.
                if ((QuameLor.Common.WebPage.PageRequest.GetFormString("Option") != string.Empty) && (QuameLor.Common.WebPage.PageRequest.GetFormString("id") != string.Empty))
                {
                    #region Ajax批量处理方式

                    string option = Request.Form["Option"].Trim();
                    string ids = QuameLor.Common.WebPage.PageRequest.GetFormString("id");
                    if (option == "del") { this.Del(ids); }

                    // Ending the response here means the Ajax caller receives only the text
                    // written so far ("ok", or nothing for an unknown option) rather than the page
                    // markup.
                    Response.End();
                    #endregion
                }
                else
                    this.lblList.Text = this.GetList();
            }

        }

        protected string GetList()
        {
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            // The DataByPage result carries both a reader over the current page's rows and the
            // pager markup appended after the table.
            DataByPage ObjSql = bll.GetList();

            table.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" />选择");
            table.AddHeadCol("", "用户账号");
            table.AddHeadCol("", "收货人");
            table.AddHeadCol("", "具体地址");
            table.AddHeadCol("", "联系电话");
            table.AddHeadCol("", "操作");
            // This AddRow closes the header row; each data row below follows the same
            // AddCol-then-AddRow pattern.
            table.AddRow();

            using (SqlDataReader rdr = ObjSql.DataReader)
            {
                // A pageindex below 1 is treated as the first page.
                int pageIndex = QuameLor.Common.WebPage.PageRequest.GetInt("pageindex");
                if (pageIndex < 1) { pageIndex = 1; }

                int i = 0;
                string str;
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        i++;
                        // The running row number assumes 15 rows per page: for example, the third
                        // row on page 3 gives 15*2+3 = 33.
                        str = (15 * (pageIndex - 1) + i).ToString();

                        // The checkbox value holds the record id, so client-side batch selection
                        // can post the chosen ids.
                        table.AddCol("<input ID=\"cBox\" type=\"checkbox\" value=\"" + rdr["id"].ToString() + "\" />");
                        table.AddCol(HttpUtility.HtmlEncode(rdr["userid"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(rdr["username"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(rdr["address"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(rdr["mobile"].ToString()) + "&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(rdr["phone"].ToString()));
                        table.AddCol(string.Format("<a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", rdr["id"].ToString()));
                        table.AddRow();
                    }
                }
            }

            // The pager markup follows the table, and ObjSql is disposed only after the using
            // block has closed the reader.
            string strRed = table.GetTable() + ObjSql.PageToolBar;
            ObjSql.Dispose(); ObjSql = null;
            return strRed;
        }
        /// <summary>
        /// The id string goes unchanged to bll.Delete, and "ok" is then written as the Ajax reply.
        /// </summary>
        private void Del(string id) { bll.Delete(id); Response.Write("ok"); }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList();
        }
    }
}
