/*
 * Serves as a small action endpoint when the form carries Option and id, and otherwise renders the
 * member style list. Action requests delete a style, change its sort number or flip its enabled
 * state, and reply with the short text "ok". On first load without those fields, GetList builds an
 * HTML table of styles into lblList. Each row's markup carries cid, sort and isuse attributes and
 * onclick handlers (isUse, Del), which client script can use to post those same Option values
 * back.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model.Member;

namespace QuameLor.Web.admin.member
{
    public partial class member_style_list : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be non-empty before the request is treated as an action. An Option
            // other than the three handled still reaches Response.End, so the reply is empty.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                // The raw form value is trimmed and then compared exactly against "del", "sort"
                // and "isuse".
                string Option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (Option == "del")
                {
                   // The id was parsed as an int and is turned back into a string, so only a
                   // single numeric id reaches Del from this path.
                   Del(id.ToString());
                }
                else if (Option == "sort")
                {
                    int sort = PageRequest.GetFormInt("SortID");
                    SetSort(id, sort);
                }
                else if (Option == "isuse")
                {
                    SetUse(id);
                }
                // Ending the response here sends back only the short reply text and none of the
                // page markup.
                Response.End();
            }
            else if(!this.Page.IsPostBack)
            {
                // Postbacks without an Option do not rebuild the list.
                lblList.Text = GetList();
            }
        }

        /// <summary>
        /// Adds four header columns and then one row per record, and returns the table HTML
        /// followed by the pager toolbar.
        /// </summary>
        protected string GetList()
        {
            QuameLor.Common.WebPage.Table Ts = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Member.MemberStyle MG = new QuameLor.BLL.Member.MemberStyle();
            DataByPage DataByPage = MG.GetList();
            Ts.AddHeadCol("", "序号");
            Ts.AddHeadCol("", "风格名称");
            Ts.AddHeadCol("", "是否启用");
            Ts.AddHeadCol("", "操作");
            Ts.AddRow();
            using (SqlDataReader DataRead = DataByPage.DataReader)
            {
                // The page index is read from the query string and raised to 1 when it is missing
                // or below one. It is used only for row numbering.
                int pageIndex = PageRequest.GetInt("pageindex");
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                int no = 0;
                if (DataRead != null)
                    while (DataRead.Read())
                    {
                        no++;
                        // Numbering assumes 15 rows per page. For example, the third row on page 3
                        // gets 15*(3-1)+3 = 33.
                        string Sno = (15 * (pageIndex - 1) + no).ToString();
                        Ts.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", Sno, DataRead["id"].ToString(), DataRead["sort"].ToString()));
                        Ts.AddCol(DataRead["name"].ToString());
                        // The state value picks the image file. For example, state 1 gives
                        // ".../201007/1.gif", and the same value goes into isuse for the toggle.
                        Ts.AddCol(string.Format("<img src='{2}{1}.gif' alt=\"是否启用\" title=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", DataRead["id"].ToString(), DataRead["state"].ToString(), "/App_Themes/admin/style/images/201007/"));
                        Ts.AddCol(string.Format("<a href=member_style_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", DataRead["id"].ToString()));
                        Ts.AddRow();
                    }
            }
            // The pager toolbar is read before DataByPage is disposed on the next line.
            string str = Ts.GetTable() + DataByPage.PageToolBar;
            DataByPage.Dispose(); DataByPage = null;

            return str;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">要删除的ID可以,分割</param>
        private void Del(string id)
        {
            QuameLor.BLL.Member.MemberStyle MG = new QuameLor.BLL.Member.MemberStyle();
            MG.Delete(id);
            // Replies "ok" without inspecting any result from Delete.
            Response.Write("ok");
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="id">要修改的ID</param>
        /// <param name="sort">排序号</param>
        private void SetSort(int id,int sort)
        {
            QuameLor.BLL.Member.MemberStyle MG = new QuameLor.BLL.Member.MemberStyle();
            MG.Amend(id, "sort", sort);
            Response.Write("ok");
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        /// <param name="id">要修改的ID</param>
        private void SetUse(int id)
        {
            QuameLor.BLL.Member.MemberStyle MG = new QuameLor.BLL.Member.MemberStyle();
            QuameLor.Model.Member.MemberStyle MF = MG.GetModelByID(id);
            // State 0 becomes 1, and any other value, not only 1, becomes 0.
            if (MF.State == 0)
            {
                MG.Amend(id, "state", 1);
                Response.Write("ok");
            }
            else
            {
                MG.Amend(id, "state", 0);
                Response.Write("ok");
            }
        }
    }
}
