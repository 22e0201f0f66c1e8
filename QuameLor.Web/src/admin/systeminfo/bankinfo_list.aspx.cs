/*
 * Admin list of bank records that also answers script requests. A POST with a non-empty Option and
 * a positive id runs a delete, a state toggle or a sort change, then ends the response so no page
 * markup is sent. Any other request renders the HTML table into lblList on the first load, and
 * again when the search button is clicked.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.systeminfo
{
    public partial class bankinfo_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //参数判断、传来的id是不是为空，如果不为空还得传来一个值，，
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                // The match is exact and case-sensitive after trimming. An unknown Option does
                // nothing and still ends with an empty response.
                string Option = Request.Form["Option"].Trim();
                int ID = PageRequest.GetFormInt("id");
                //几种操作、
                if (Option == "del")
                {
                    Del(ID);                    
                }
                else if (Option == "isuse")
                {
                    int isuse = PageRequest.GetFormInt("value");
                    // "isuse" updates the column named "state", while "sort" passes its own name
                    // as the column.
                    SetSort(ID, isuse, "state");
                }
                else if (Option == "sort")
                {
                    int sort = PageRequest.GetFormInt("sort");
                    SetSort(ID, sort, Option);
                }
                // Ends the page here so the script caller receives only "ok", or nothing after a
                // delete.
                Response.End();
            }
            else//否则显示表中信息、。
            {
                if (!Page.IsPostBack)
                {
                    lblList.Text = GetList();
                }
            }
        }

        /// <summary>
        /// 银行信息列表
        /// </summary>
        /// <returns>银行列表</returns>
        protected string GetList()
        {
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.SystemInfo.BankInfo bll = new QuameLor.BLL.SystemInfo.BankInfo();
            // The paged result supplies both the row reader and the pager markup added after the
            // table.
            QuameLor.Common.DataBase.DataByPage dataobj = bll.GetList();

            #region 第一行
            table.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" /><label for=\"chkAll\">全选</label>");
            table.AddHeadCol("", "银行名称");
            table.AddHeadCol("", "添加人");
            table.AddHeadCol("", "添加时间");
            table.AddHeadCol("", "是否禁用");
            table.AddHeadCol("", "操作");
            table.AddRow();
            #endregion

            int pageindex;
            int i;
            string strnum;

            using (SqlDataReader dr = dataobj.DataReader)
            {

                // The page index comes from the query string, and any value below 1 is treated as
                // page 1.
                pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1)
                {
                    pageindex = 1;
                }
                i = 0;
                // A null reader leaves a table with only the header row.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        i++;
                        // Row numbering assumes 15 rows per page, e.g. page 3 row 2 gives 15*2+2 =
                        // 32.
                        strnum = (15 * (pageindex - 1) + i).ToString();
                        table.AddCol("<input id=\"cbTm\"  type=\"checkbox\" value=" + dr["id"] + " />");
                        table.AddCol(string.Format("<a href='bankinfo_edit.aspx?id={0}'>{1}</a>", dr["id"].ToString(), HttpUtility.HtmlEncode(dr["bankname"].ToString())));
                        table.AddCol(dr["adminid"].ToString());
                        table.AddCol(dr["adddate"].ToString());

                        // The icon file is named after the state value, e.g. state 1 shows 1.gif.
                        // The cid and isuse attributes pass the row id and current state to isUse.
                        table.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(), dr["state"].ToString()));
                        table.AddCol(string.Format("<a href=bankinfo_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", dr["id"].ToString()));
                        table.AddRow();
                    }
                }
            }

            #region 分页文件

            // The pager markup is read after the reader loop and before Dispose.
            string output = table.GetTable() + dataobj.PageToolBar;

            #endregion

            dataobj.Dispose();
            dataobj = null;

            return output;
        }

        #region 操作类容
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="id">ID</param>
        private void Del(int id)
        {
            QuameLor.BLL.SystemInfo.BankInfo bll = new QuameLor.BLL.SystemInfo.BankInfo();
            bll.Delete(id.ToString());
        }

        private void SetSort(int id, int sort, string types)
        {
            QuameLor.BLL.SystemInfo.BankInfo bll = new QuameLor.BLL.SystemInfo.BankInfo();
            bll.Amend(id, types, sort);
            // This "ok" is the whole response body, because Page_Load calls Response.End next.
            Response.Write("ok");
        }
        #endregion

        #region 搜索
        /// <summary>
        /// 按条件搜索
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected void lbtnSearch_Click(object sender, EventArgs e)
        {
            // Rebuilds the whole list on a search postback.
            lblList.Text = GetList();
        }
        #endregion
    }
}
