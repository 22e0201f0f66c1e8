/*
 * Admin list page for product index photos, paired with an album dropdown. A form post with Option
 * and a positive id runs one of three commands, then ends the response: delete, set the sort
 * number from SortID, or flip the state flag. Otherwise the first load fills the album dropdown
 * and renders the photo table from bll.GetList into lblList. The search button renders the table
 * again.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.BLL.Accessories;
using QuameLor.Web.UI;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
using QuameLor.Model.Accessories;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public class pro_index_photo_list : System.Web.UI.Page
    {
        protected HyperLink returnLink;
        protected DropDownList w_d_albumId;
        protected Button btnSearch;
        protected Literal lblList;
        QuameLor.BLL.Accessories.ProductIndexPhoto bll = new QuameLor.BLL.Accessories.ProductIndexPhoto();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Unlike a plain non-empty check, id must parse to a value above 0 here, so id=0 or a
            // non-number falls through to page rendering.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string action = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (action == "del")
                {
                    Del(id.ToString());
                }
                else if (action == "sort")
                {
                    // SortID is read as an int and written unchanged to the sort column by
                    // SetSort.
                    int isuse = PageRequest.GetFormInt("SortID");
                    SetSort(id, isuse);
                }
                else if (action == "isuse")
                {
                    SetUse(id);
                }
                // Stops the page after the command so only "ok", or nothing for an unknown Option,
                // is sent.
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                BindAlbum();
                lblList.Text = GetList();
            }
        }

        protected string GetList()
        {
            Table objTable = new Table();
            DataByPage dbp = bll.GetList();
            // Used to prefix each stored picurl with sp.DummyPaht when building the thumbnail src.
            SysParameter sp = new SysParameter();
            objTable.AddHeadCol("", "序号");
            objTable.AddHeadCol("", "图片");
            objTable.AddHeadCol("", "名称");
            objTable.AddHeadCol("", "状态");
            objTable.AddHeadCol("", "操作");
            objTable.AddRow();
            using (SqlDataReader dr = dbp.DataReader)
            {
                // Row numbers assume 15 rows per page: page 3, row 2 gives 15*2+2 = 32. A pageindex
                // below 1 counts as page 1.
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1) { pageindex = 1; }
                int i = 0;
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        i++;
                        string rowID = ((15 * (pageindex - 1)) + i).ToString();

                        // The label shows the row number while carrying the record id in cid and
                        // the sort value in sort and in the tooltip, so the sort order stays
                        // readable beside the page position.
                        objTable.AddCol(String.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", rowID, dr["id"].ToString(), dr["sort"].ToString()));
                        // The thumbnail is forced to 70x50 pixels whatever the source size.
                        objTable.AddCol(string.Format("<img src='{0}' alt='' style=\"height:50px; width:70px;\" />", sp.DummyPaht + dr["picurl"].ToString()));
                        objTable.AddCol(dr["name"].ToString());
                        objTable.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(),dr["state"].ToString()));
                        objTable.AddCol(String.Format("<a href=pro_index_photo_edite.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", dr["id"].ToString()));
                        objTable.AddRow();

                    }
                }
            }
            // PageToolBar comes from the same DataByPage and must be read before Dispose.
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
        private void SetSort(int id, int sort)
        {
            bll.Amend(id, "sort", sort);
            Response.Write("ok");
        }
        /// <summary>
        /// Flips state: 0 becomes 1, any other value becomes 0.
        /// </summary>
        private void SetUse(int id)
        {
            QuameLor.Model.Accessories.ProductIndexPhoto pro = bll.GetModelByID(id);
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
        /// Binds the dropdown to all albums, with ID as value and albumname as text. An empty list
        /// leaves the control unbound.
        /// </summary>
        protected void BindAlbum()
        {
            QuameLor.BLL.Accessories.ProIndexAlbum albumBll = new QuameLor.BLL.Accessories.ProIndexAlbum();
            List<QuameLor.Model.Accessories.ProIndexAlbum> list = albumBll.GetAll();            
            if (list.Count != 0)
            {
                w_d_albumId.DataSource = list;
                w_d_albumId.DataValueField = "ID";
                w_d_albumId.DataTextField = "albumname";
                w_d_albumId.DataBind();
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList();
        }
    }
}
