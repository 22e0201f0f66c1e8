/*
 * Admin page that lists index ads as an HTML table and also handles small form posts sent from
 * that table. A post that carries Option and a positive id does one thing through IndexAds: it
 * deletes the ad, sets its Sort value or sets its State. It then writes "ok" and ends the
 * response. Any other first request builds the list from bll.GetList, adds the paging toolbar, and
 * puts the result into lblList.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.Caching;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.BLL.Accessories;
using QuameLor.Common.Common;
using QuameLor.Web.UI;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public partial class indexads_list : System.Web.UI.Page
    {
        IndexAds bll = new IndexAds();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both a non-empty Option and an id above zero are required; without them the request
            // falls through to the normal page render.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (option == "del")
                    Del(id.ToString());
                else if (option == "sort")
                {
                    int sort = PageRequest.GetFormInt("SortID");
                    SetSort(id, sort);
                }
                else if (option == "isState")
                {
                    Update(id, "State", PageRequest.GetFormString("value"));
                }
                // Ends the response so that no list markup is sent after an action, which means an
                // unrecognised option returns an empty body.
                Response.End();
            }
            else if (!Page.IsPostBack)
                lblList.Text = GetList();

           
        }

        /// <summary>
        /// Used by the State action: it passes the column name and value straight to Amend, then
        /// writes "ok" to signal success.
        /// </summary>
        private void Update(int id, string Name, object Value)
        {
            bll.Amend(id, Name, Value);
            Response.Write("ok");

        }
        /// <summary>
        /// 广告列表
        /// </summary>
        protected string GetList()
        {
            Table table = new Table();
            DataByPage bygrds = bll.GetList();

            SysParameter par = new SysParameter();

            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "图片");
            table.AddHeadCol("", "图片名称");
            table.AddHeadCol("", "状态");
            table.AddHeadCol("", "操作");
            table.AddRow();
            using (SqlDataReader sdr = bygrds.DataReader)
            {
                //初始化数据
                int pageindex = PageRequest.GetInt("pageindex");
                // Any pageindex below 1 is treated as the first page.
                if (pageindex < 1)
                {
                    pageindex = 1;
                }
                //显示数据
                int count = 0;
                // A null reader leaves only the header row in the table.
                if (sdr != null)

                    while (sdr.Read())
                    {

                        count++;
                        // Row numbers continue across pages at 15 per page, so on pageindex 3 the
                        // second row gets 15*2+2 = 32.
                        string orderid = ((15 * (pageindex - 1)) + count).ToString();

                        //序号、图片、图片名称、状态、操作
                        table.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", orderid, sdr["id"].ToString(), sdr["Sort"].ToString()));
                        table.AddCol(string.Format("<a href=\"{1}\" target=_blank><img src='{0}' alt='{0}' style=\"height:50px; width:70px; border:0;\" /></a>", par.DummyPaht + sdr["picUrl"].ToString(), sdr["linkUrl"].ToString()));
                        table.AddCol(string.Format("<a href=\"{1}\" target=_blank>{0}</a>", sdr["Name"].ToString(), sdr["linkUrl"].ToString()));
                     
                        // The State value picks the icon file name and is also written to the
                        // isstate attribute, next to the cid, for the onclick isState(this) call.
                        table.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"状态\" title=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isState(this)\" cid=\"{0}\" isstate=\"{1}\"/>", sdr["id"].ToString(), sdr["State"].ToString()));
                        table.AddCol(string.Format("<a href=indexads_edite.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", sdr["id"].ToString()));
                        table.AddRow();


                    }
            }   //清空数据 开始下一周期
            // The paging toolbar is appended after the table, and bygrds is disposed only after
            // the reader's using block has closed.
            string strTable = table.GetTable() + bygrds.PageToolBar;
            bygrds.Dispose(); bygrds = null;
            return strTable;
        }

        private void Del(string id)
        {
           
            bll.Delete(id);
            Response.Write("ok");
        }

        private void SetSort(int id, int sort)
        {
            bll.Amend(id, "Sort", sort);
            Response.Write("ok");
        }
    }
}
