/*
 * Lists member colours and answers commands posted from the same page. A POST carrying both Option
 * and id runs a delete, a sort change or an enabled toggle, writes "ok" and ends the response so
 * no page markup follows. Otherwise, the first GET renders the table into lblList. Each row
 * carries cid, sort and isuse attributes that the page's script uses to post those commands.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using QuameLor.BLL;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model.Member;
using Table = QuameLor.Common.WebPage.Table;
namespace QuameLor.Web.admin.member
{
    public partial class member_color_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both form fields must be non-empty to count as a command; an unknown Option still
            // ends the response with an empty body.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string Option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");

                if (Option == "del")
                {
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
                // Ending the response here stops page processing, so the list is never rendered
                // for a command request.
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                lblList.Text = GetList();
            }
        }

        #region 绑定列表数据 = protected string GetList()

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        protected string GetList()
        {

            Table table = new Table();
            BLL.Member.MemberColor bll = new BLL.Member.MemberColor();

            DataByPage _dbp = bll.GetList();


            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "颜色名称");
            table.AddHeadCol("", "预览");
            table.AddHeadCol("", "是否启用");
            table.AddHeadCol("", "操作");
            table.AddRow();
            using (SqlDataReader dr = _dbp.DataReader)
            {
                // Row numbers continue across pages on the basis of 15 rows per page. On pageindex
                // 3, the first row shows 15*2+1 = 31, and any value below 1 counts as page 1.
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1)
                {
                    pageindex = 1;
                }
                int n = 0;
                if (dr != null)
                    while (dr.Read())
                    {
                        n++;
                        string m = (15 * (pageindex - 1) + n).ToString();
                        table.AddCol(String.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", m, dr["id"].ToString(), dr["sort"].ToString()));
                        table.AddCol(dr["name"].ToString());
                        // The stored colour is a hex value without '#', which is added here for
                        // the preview swatch.
                        table.AddCol(String.Format("<div style='width:20px; height:20px; background-color:#{0};'></div>", dr["color"].ToString()));
                        // The state value is used as the icon file name, so state 1 shows 1.gif
                        // and each possible state needs a matching image.
                        table.AddCol(String.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否启用\" title=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(), dr["state"].ToString()));
                        table.AddCol("<a href=member_color_edit.aspx?id=" + dr["id"].ToString() + ">编辑</a> <a href='javascript:void(0)' onclick='Del(" + dr["id"].ToString() + ",this)'>删除</a>");
                        table.AddRow();
                    }
            }
            string tables = table.GetTable() + _dbp.PageToolBar;
            _dbp.Dispose();

            _dbp = null;
            return tables;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        private void Del(string id)
        {
            BLL.Member.MemberColor bll = new BLL.Member.MemberColor();
            bll.Delete(id);
            Response.Write("ok");
        }

        /// <summary>
        /// 更改排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sort"></param>
        private void SetSort(int id, int sort)
        {
            BLL.Member.MemberColor bll = new BLL.Member.MemberColor();
            // SetSort and SetUse both write a single named column through Amend; only the column
            // name and value differ.
            bll.Amend(id, "sort", sort);
            Response.Write("ok");
        }

        /// <summary>
        /// 改变是否启用
        /// </summary>
        /// <param name="id"></param>
        private void SetUse(int id)
        {
            BLL.Member.MemberColor bll = new BLL.Member.MemberColor();
            MemberColor model=bll.GetModelByID(id);
    
            // A State of 0 becomes 1 and any other value becomes 0, so a stored 2 would be reset
            // to 0; both branches reply "ok".
            if (model.State == 0)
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


        #endregion

    }
}
