/*
 * Lists points records for the admin and also serves a script-driven delete request on the same
 * page. Page_Load first looks for a posted Option and id. When both are present, it deletes the
 * record for option "del", writes "ok" for the caller and ends the response, so no page markup
 * follows. Otherwise the first GET builds the table through GetList, which the search button also
 * calls to filter by the text in w_l_username.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.BLL.Member;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.accessories
{
    public partial class pro_points_list : System.Web.UI.Page
    { 
        /// <summary>
        /// One instance per request, used by both the delete branch and GetList.
        /// </summary>
        private Integral bll = new Integral();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both form values must be non-empty. A postback carrying only one of them skips this
            // branch and also skips the first-load rendering below.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty) {
               
                string O = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (O == "del")
                {
                    bll.Delete(id.ToString());
                    Response.Write("ok");
                }
                // The response ends for every Option value, so an unrecognised option returns an
                // empty body instead of the page.
                Response.End();
            }
            else  if (!IsPostBack)
            {
                lblList.Text = GetList();
            }
        }

        protected string GetList()
        {
            QuameLor.Common.WebPage.Table tb = new QuameLor.Common.WebPage.Table();

            // Single quotes and percent signs in the search text become spaces before the text is
            // placed into the filter string.
            string key = w_l_username.Text.Trim().Replace('\'', ' ').Replace('%', ' ');


            if (string.IsNullOrEmpty(key))
            {
                // With no search text the filter is an always-true condition, so every record is
                // listed.
                key = "1=1";
            }
            else
            {
                // A term matches an exact userId, part of a member's TrueName, or part of an
                // account UserId, through sub-selects on the member tables.
                key = "userId in ('" + key + "') or userId in (select UID from mx_memberinfo where TrueName like '%" + key + "%') or userId in (select UID from mx_memberaccount where UserId like '%" + key + "%')";
            }
            QuameLor.Common.DataBase.DataByPage dp = bll.GetList(key);

            tb.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" />选择");
            tb.AddHeadCol("", "用户账号");
            tb.AddHeadCol("", "订单号");
            tb.AddHeadCol("", "积分");
            tb.AddHeadCol("", "备注");
            tb.AddHeadCol("", "收支状态");
            tb.AddHeadCol("", "时间");
            tb.AddHeadCol("", "操作");
            tb.AddRow();


            using (System.Data.SqlClient.SqlDataReader reader = dp.DataReader)
            {
                // Missing or non-positive page numbers count as the first page.
                int pageIndex = PageRequest.GetInt("pageindex");
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                int i = 0;
                if (reader != null)
                while (reader.Read())
                {
                    i++;
                    // One account lookup per row. When it returns null, the account column shows a
                    // dash.
                    QuameLor.Model.Member.MemberAccount account = (new QuameLor.BLL.Member.MemberAccount()).GetModel(int.Parse(reader["userId"].ToString()));
                    string sOrder = (15 * (pageIndex - 1) + i).ToString();
                    tb.AddCol("<input ID=\"cBox\" type=\"checkbox\" value=\"" + reader["id"].ToString() + "\" />");
                    tb.AddCol(account==null?" - ":account.UserId);
                    tb.AddCol(string.IsNullOrEmpty(reader["orderid"].ToString()) ? " - " : reader["orderid"].ToString());
                    tb.AddCol(reader["integral"].ToString());
                    tb.AddCol(reader["origin"].ToString());
                    // An integralStatus of "0" shows as income and any other value as expense.
                    tb.AddCol(reader["integralStatus"].ToString() == "0" ? "收入" : "支出");
                    tb.AddCol(reader["gainDate"].ToString());
                    tb.AddCol(string.Format("<a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", reader["id"].ToString()));
                    tb.AddRow();
                }
            }
            // The paging toolbar markup from the same paged query follows the table, and the paged
            // object is disposed once both are read.
            string sRe = tb.GetTable() + dp.PageToolBar;
            dp.Dispose();
            dp = null;

            return sRe;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList();
        }
    }
}
