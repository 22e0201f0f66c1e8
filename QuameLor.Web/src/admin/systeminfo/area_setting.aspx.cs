/*
 * Admin page for province and area settings. A post with Option and a positive id updates one
 * column of one record and answers ok, and any other first request fills the list and toolbar
 * literals.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Common.Common;
using QuameLor.Common;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.Product;

namespace QuameLor.Web.admin.systeminfo
{
    public class area_setting : System.Web.UI.Page
    {
        protected Literal tool;
        protected Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string Option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (Option == "isuse")
                {
                    int value = PageRequest.GetFormInt("value");
                    // The Option text doubles as the column name passed to Amend, so isuse and
                    // sort name the column that gets the posted value.
                    SetSort(id, value, Option);
                }

                if (Option == "sort")
                {
                    int sort = PageRequest.GetFormInt("sort");
                    SetSort(id, sort, Option);
                }

                // Any other Option writes nothing before the response ends.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    GetList();
                }
            }
        }

        private void SetSort(int id, int sort, string types)
        {
            QuameLor.BLL.SystemInfo.Provinces bModel = new QuameLor.BLL.SystemInfo.Provinces();
            bModel.Amend(id, types, sort);
            Response.Write("ok");
        }


        private void GetList()
        {
            QuameLor.BLL.SystemInfo.Provinces bModel = new QuameLor.BLL.SystemInfo.Provinces();
            // The list markup comes ready-built from Provinces.GetList.
            Literal1.Text = bModel.GetList();
            int parentid =   PageRequest.GetInt("w_d_parentid");
            // The toolbar is built for the parent id taken from w_d_parentid and is appended to
            // whatever tool already holds.
            tool.Text += bModel.GetToolBar(parentid);
            bModel = null;
        }
    }
}
