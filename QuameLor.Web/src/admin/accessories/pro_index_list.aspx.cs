/*
 * Admin list page for Magazine records, showing recipient name, address, sent state and creation
 * date. A form post with both Option and id is a command: "del" removes the record and "isuse"
 * flips its state flag. Each command writes "ok" and then ends the response. Otherwise the first
 * load renders the table from bll.GetList into lblList, and the search click renders it again.
 */
using System;
using System.Data.SqlClient;
using QuameLor.BLL.Member;
using QuameLor.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.Model.Member;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public class pro_index_list : Page
    {
        protected TextBox w_l_recivename;
        protected DropDownList w_d_state;
        protected LinkButton lbtnSearch;
        protected Literal lblList;
        QuameLor.BLL.Member.Magazine bll = new QuameLor.BLL.Member.Magazine();
        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Both Option and id must be non-empty for the command branch; only "del" and "isuse"
            // do anything, and other values end with an empty reply.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string action = Request.Form["Option"].Trim();
                int id =PageRequest.GetFormInt("id");
                if (action == "del")
                {
                    Del(id.ToString());
                }
                else if (action == "isuse")
                {
                    SetUse(id);
                }
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                lblList.Text = GetList();
            }
        }

        /// <summary>
        /// Builds six header columns, then one row per reader record, and appends the paging
        /// toolbar of the same DataByPage before disposing it.
        /// </summary>
        protected string GetList()
        {
            Table objTable = new Table();
            DataByPage dbp = bll.GetList();

            objTable.AddHeadCol("", "序号");
            objTable.AddHeadCol("", "用户名称");
            objTable.AddHeadCol("", "地址");
            objTable.AddHeadCol("", "是否已发");
            objTable.AddHeadCol("", "添加时间");
            objTable.AddHeadCol("", "操作");
            objTable.AddRow();
            using (SqlDataReader dr = dbp.DataReader)
            {
                // Row numbers assume 15 rows per page: page 2, third record gives 15*1+3 = 18. A
                // missing or non-positive pageindex counts as page 1.
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1) { pageindex = 1; }
                int i = 0;
                // With a null reader the table has headers only.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        i++;
                        string rowID = ((15 * (pageindex - 1)) + i).ToString();
                        objTable.AddCol(rowID);
                        objTable.AddCol(Server.HtmlEncode(dr["recivename"].ToString()));
                        objTable.AddCol(Server.HtmlEncode(dr["address"].ToString()));
                        // The state value picks the icon file and is kept in isuse, beside the
                        // record id in cid.
                        objTable.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(), dr["state"].ToString()));
                        // createdate is written as its default string form without encoding.
                        objTable.AddCol(dr["createdate"].ToString());
                        objTable.AddCol(string.Format("<a href=pro_index_view.aspx?id={0}>查看</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>",dr["id"].ToString()));
                        objTable.AddRow();
                    }
                }
            }
            // PageToolBar must be read before Dispose.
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
        /// Writes 1 when State is 0 and 0 for any other value, so a State of 1 or 2 both become 0.
        /// </summary>
        private void SetUse(int id)
        {
            QuameLor.Model.Member.Magazine model = bll.GetModelByID(id);
            if(model.State==0)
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
        protected void lbtnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList();
        }
    }
}
