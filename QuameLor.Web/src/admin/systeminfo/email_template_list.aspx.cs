/*
 * Lists email templates as an HTML table in the admin area and toggles a template's enabled state.
 * A posted request carrying both Option and id is handled as a command: for Option "isuse" the
 * template's state flips, "ok" is written and the response ends. Any other first request renders
 * the table and its pager into lblList.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Product;
using System.Data.SqlClient;

namespace QuameLor.Web.admin.systeminfo
{
    public class email_template_list : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.HyperLink returnLink;
        protected System.Web.UI.WebControls.Literal lblList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be non-empty; otherwise the request falls through to the normal
            // page render.
            if (QuameLor.Common.WebPage.PageRequest.GetFormString("Option") != string.Empty && QuameLor.Common.WebPage.PageRequest.GetFormString("id") != string.Empty)
            {

                string Opt = Request.Form["Option"].Trim();
                int id = QuameLor.Common.WebPage.PageRequest.GetFormInt("id");
                //修改状态
                if (Opt == "isuse")
                {
                    SetUse(id);
                }
                // Ending the response here means the caller receives only "ok", or nothing for an
                // unknown Option, instead of the page markup.
                Response.End();
            }

            else if (!this.Page.IsPostBack)
            {

                lblList.Text = GetList();
            }


        }

        /// <summary>
        /// 查询数据生成html
        /// </summary>
        /// <returns></returns>
        protected string GetList()
        {
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();

            QuameLor.BLL.SystemInfo.EmailTemplate temBll = new QuameLor.BLL.SystemInfo.EmailTemplate();
            QuameLor.Common.DataBase.DataByPage dataPage = temBll.GetList();


            //头
            table.AddHeadCol("", "ID");

            table.AddHeadCol("", "模板名称");
            table.AddHeadCol("", "备注");
            table.AddHeadCol("", "是否启用");
            table.AddHeadCol("", "操作");
            table.AddRow();

            using (SqlDataReader dr = dataPage.DataReader)
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {

                        table.AddCol(dr["id"].ToString());
                        table.AddCol(HttpUtility.HtmlEncode(dr["name"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(dr["remark"].ToString()));
                        // The state value picks the icon file, so state 1 shows 1.gif. Clicking
                        // the icon calls the client function isUse, which reads the template id
                        // and current state from the cid and isuse attributes.
                        table.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(), dr["state"].ToString()));
                        table.AddCol(string.Format("<a href=email_template_edite.aspx?id={0}>编辑</a>", dr["id"].ToString()));

                        table.AddRow();
                    }

                }
            }
            // The pager markup follows the table. The using block has already closed the reader
            // before dataPage is disposed.
            string html = table.GetTable() + dataPage.PageToolBar;
            dataPage.Dispose();
            dataPage = null;
            return html;
        }
        /// <summary>
        ///修改是否可用状态
        /// </summary> 
        private void SetUse(int id)
        {

            QuameLor.BLL.SystemInfo.EmailTemplate btest = new QuameLor.BLL.SystemInfo.EmailTemplate();
            QuameLor.Model.SystemInfo.EmailTemplate tmodel = btest.GetModelByID(id);
            // State 0 becomes 1 and any other value becomes 0; "ok" is written either way.
            if (tmodel.State == 0)
            {
                btest.Amend(id, "state", 1);
                Response.Write("ok");
            }

            else
            {
                btest.Amend(id, "state", 0);
                Response.Write("ok");
            }
        }
    }
}
