/*
 * Lists the index albums as a paged HTML table in an admin page and handles Ajax requests to
 * delete an album, change its sort number or toggle its enabled state. Page_Load checks for an
 * Ajax call on every request, postback or not: when Option is non-empty and id reads as a positive
 * integer, it dispatches to Del, SetSort or SetUse, each of which writes "ok", and then it ends
 * the response. Otherwise, on the first load only, GetList renders the table into lblList.
 */
using QuameLor.BLL.Accessories;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.Model;
using QuameLor.Web.UI;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace QuameLor.Web.admin.accessories
{
    public partial class pro_index_album_list : System.Web.UI.Page
    {
        private ProIndexAlbum bll = new ProIndexAlbum();
        protected void Page_Load(object sender, EventArgs e)
        {
            // An id that GetFormInt reads as zero or less skips the Ajax path and falls through to
            // the list view.
            if (QuameLor.Common.WebPage.PageRequest.GetFormString("Option") != string.Empty && QuameLor.Common.WebPage.PageRequest.GetFormInt("id") > 0)
            {
                #region Ajax批量处理方式

                string option = Request.Form["Option"].Trim();
                int ids = QuameLor.Common.WebPage.PageRequest.GetFormInt("id");

                if (option == "del") { this.Del(ids.ToString()); }
                else if (option == "sort"){ 
                    // SortID is read with GetFormInt and stored unchanged as the album's new sort
                    // value.
                    int SortID = QuameLor.Common.WebPage.PageRequest.GetFormInt("SortID");
                    SetSort(ids, SortID); 
                }
                else if (option == "isuse") { this.SetUse(ids); }

                Response.End();
                #endregion
            }
            else if (!this.Page.IsPostBack)
            { this.lblList.Text = this.GetList(); }
        }
        protected string GetList()
        {
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            DataByPage ObjSql = bll.GetList();
            // SysConfig supplies DummyPaht, which is prefixed to each stored cover picture path.
            SysParameter SysConfig = new SysParameter(); 
            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "封面");
            table.AddHeadCol("", "名称"); 
            table.AddHeadCol("", "状态");
            table.AddHeadCol("", "操作");
            table.AddRow();
            using (SqlDataReader rdr = ObjSql.DataReader)
            {
                int pageIndex = QuameLor.Common.WebPage.PageRequest.GetInt("pageindex");
                if (pageIndex < 1) { pageIndex = 1; }

                int i = 0;
                string str;
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        i++;
                        // The row number assumes 15 rows per page, so the first row on page 2
                        // shows 16.
                        str = (15 * (pageIndex - 1) + i).ToString();
                        // The label shows the position number, while its cid and sort attributes
                        // carry the record id and the stored sort value for client script.
                        table.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>",
                            str,
                            rdr["id"].ToString(),
                            rdr["sort"].ToString()
                            ));
                        table.AddCol(string.Format("<img src='{0}' alt='' style=\"height:50px; width:70px;\" />", SysConfig.DummyPaht + rdr["firstpic"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(rdr["albumname"].ToString()));
                        // The state value selects the icon file (for example, state 1 loads 1.gif)
                        // and is copied into the isuse attribute for the click handler.
                        table.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", rdr["id"].ToString(), rdr["state"].ToString()));
                        table.AddCol(string.Format("<a href=pro_index_album_edite.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", rdr["id"].ToString()));
                        table.AddRow();
                    }
                }
            }

            // The pager markup is appended after the table, and ObjSql is disposed once the reader
            // has been closed.
            string strRed = table.GetTable() + ObjSql.PageToolBar;
            ObjSql.Dispose(); ObjSql = null;
            return strRed;
        }

        private void Del(string id) { bll.Delete(id); Response.Write("ok"); }

        private void SetUse(int id)
        {
            QuameLor.Model.Accessories.ProIndexAlbum p = bll.GetModelByID(id);
            // The toggle reads the current state and flips it: 0 becomes 1, and any other value
            // becomes 0; the record returned by GetModelByID is used directly.
            if (p.state == 0) { bll.Amend(id, "state", 1); Response.Write("ok"); }
            else { bll.Amend(id, "state", 0); Response.Write("ok"); }
        }
        /// <summary>
        /// The sort value is written straight into the sort column through Amend, and "ok" is
        /// returned as the reply.
        /// </summary>
        private void SetSort(int id, int sort) { bll.Amend(id, "sort", sort); Response.Write("ok"); }
    }
}
