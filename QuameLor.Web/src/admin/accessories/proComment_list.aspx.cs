/*
 * Product-comment admin list page that handles two kinds of request. A form post carrying both
 * Option and id runs one command (delete, flip the state flag or flip the isindex flag), writes
 * "ok" and ends the response. Any other first load builds an HTML table from bll.GetList and
 * places it in lblList. That table is filtered by q_uid or q_pid when either query value is
 * positive. The search click rebuilds the table with the plain "1=1" condition.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public class proComment_list : System.Web.UI.Page
    {
        protected TextBox w_l_proName;
        protected TextBox w_l_userid;
        protected LinkButton lbtnSearch;
        protected Literal lblList;
        /// <summary>
        /// Shared by the listing and by every posted command, so one instance serves the whole
        /// request.
        /// </summary>
        QuameLor.BLL.Product.ProComment bll = new QuameLor.BLL.Product.ProComment();
        protected void Page_Load(object sender, EventArgs e)
        {   
            // A command needs both Option and id to be non-empty; otherwise the request falls
            // through to normal page rendering.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string action = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (action == "del")
                {
                    Del(id.ToString());
                }
                else if (action == "isindex")
                {
                    SetIndex(id);
                }
                else if (action == "isuse")
                {
                    SetUse(id);
                }
                // Ending here keeps the page markup out of the reply, so the client receives only
                // "ok". An unknown Option still ends the response, with an empty body.
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // q_uid wins over q_pid: with ?q_uid=7&q_pid=3 only rows with uid = 7 are listed.
                if (PageRequest.GetQueryInt("q_uid") > 0) 
                {
                    lblList.Text = GetList("1=1 and uid= " + PageRequest.GetQueryInt("q_uid"));
                }
                else if (PageRequest.GetQueryInt("q_pid") > 0)
                {
                    lblList.Text = GetList("1=1 and pid= " + PageRequest.GetQueryInt("q_pid"));
                }
                else
                    lblList.Text = GetList("1=1");

            }
        }

        /// <summary>
        /// Passes where to bll.GetList as condition text, writes seven header columns, adds one row
        /// per reader record and appends the paging toolbar from the same DataByPage.
        /// </summary>
        protected string GetList(string where)
        {
            Table objTable = new Table();
            DataByPage dbp = bll.GetList(where);
            objTable.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" alt=\"全选/取消\" /><label for=\"chkAll\">全选</label>");
            objTable.AddHeadCol("", "评论人");
            objTable.AddHeadCol("", "商品名");
            objTable.AddHeadCol("", "标题");
            objTable.AddHeadCol("", "是否审核");
            objTable.AddHeadCol("", "是否首页");
            objTable.AddHeadCol("", "操作");
          

            // Closes the header row; each data row below is closed the same way after exactly
            // seven AddCol calls, matching the headers.
            objTable.AddRow();
            using (SqlDataReader dr = dbp.DataReader)
            {
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1) { pageindex = 1; }
                int i = 0;
                // A null reader yields a header-only table that still carries the toolbar.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        string id = dr["id"].ToString();
                        i++;
                        string rowID = ((15 * (pageindex - 1)) + i).ToString();                        
                        // The checkbox value carries the record id so that rows can be picked in
                        // bulk on the client.
                        objTable.AddCol(String.Format("<input ID=\"cBox\" type=\"checkbox\" value=\"{0}\" />",id ));
                        objTable.AddCol(Server.HtmlEncode(dr["userid"].ToString()));
                        objTable.AddCol(Server.HtmlEncode(dr["proName"].ToString()));
                        // The title is cut to 15 by SubString before encoding, so the encoded text
                        // may be longer than 15 characters.
                        objTable.AddCol(Server.HtmlEncode(StringHelper.SubString(dr["title"].ToString(), 15)));
                        // The state value both names the icon file and is stored in the isuse
                        // attribute beside the cid id for the isUse handler; column 90 does the
                        // same with isindex.
                        objTable.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", id, dr["state"].ToString()));
                        objTable.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isIndex(this)\" cid=\"{0}\" isuse=\"{1}\"/>", id, dr["isindex"].ToString()));
                        objTable.AddCol(String.Format("<a href=proComment_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", id));
                        objTable.AddRow();
                    }
                }
            }
            // PageToolBar is read before Dispose releases the DataByPage.
            string htmStr = objTable.GetTable() + dbp.PageToolBar;
            dbp.Dispose();
            dbp = null;
            return htmStr;
        }

        private void Del(string id)
        {
            bll.Delete(id);
            Response.Write("ok");
        }
        /// <summary>
        /// Reads the current record and writes the opposite flag: 0 becomes 1, and any other value,
        /// such as 1 or 2, becomes 0.
        /// </summary>
        private void SetUse(int id)
        {
            QuameLor.Model.Product.ProComment pro = bll.GetModelByID(id);
            if (pro.state == 0)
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
        /// <summary>
        /// Same flip as SetUse but on the isindex column, reading pro.isindex.
        /// </summary>
        private void SetIndex(int id)
        {
            QuameLor.Model.Product.ProComment pro = bll.GetModelByID(id);
            if (pro.isindex == 0)
            {
                bll.Amend(id, "isindex", 1);
                Response.Write("ok");
            }
            else
            {
                bll.Amend(id, "isindex", 0);
                Response.Write("ok");
            }
        }
        protected void lbtnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList("1=1");
        }
    }
}
