/*
 * Serves an admin list of online sign-up records and a delete command from the same URL. A first
 * request that posts Option and a positive id runs the command through del and then ends the
 * response. Any other first request gets the list built by GetList: rows come from a paged
 * business-layer result, go through a Table helper, and are followed by the pager markup in
 * litInfo.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.BLL.Product;
using QuameLor.Common.DataBase;

namespace QuameLor.Web.admin.product
{
    ///<summary>
    ///显示列表页面
    ///</summary>
    public partial class onlinesignupinfo_list : Page
    {
        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both a nonempty Option and an id above zero are needed. A request missing either
                // falls through to the list view.
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
                {
                    string option;
                    option = Request.Form["Option"].Trim();
                    int id = PageRequest.GetFormInt("id");

                    if (option == "del")
                        del(id);

                    // Ends the response after every posted command, including an unknown Option.
                    // The caller therefore gets either "ok" or an empty body.
                    Response.End();
                }
                else
                {
                    // Keeps the product filter on the back link, so returning lands on the same
                    // product's list.
                    if (PageRequest.GetQueryString("q_productid") != "") returnList.NavigateUrl = "sendgroupbuyinfo_list.aspx?w_d_productid=" + PageRequest.GetQueryString("q_productid");
                    GetList();
                }
            }
        }
        #endregion
        protected void GetList()
        {
            SysParameter sys = new SysParameter();
            QuameLor.Common.WebPage.Table tab = new QuameLor.Common.WebPage.Table();//实例化一个表

            GroupBuy_OnlineSignUpInfo bll = new GroupBuy_OnlineSignUpInfo();          

            DataByPage data = bll.GetList();
            
            //制作标题
            tab.AddHeadCol("10%", "编号");
            tab.AddHeadCol("20%", "报名人");
            tab.AddHeadCol("15%", "人数");
            tab.AddHeadCol("20%", "报名时间");
            tab.AddHeadCol("15%", "报名状态");
            tab.AddHeadCol("20%", "操作");
           
            //写入表体
            tab.AddRow();
            using (SqlDataReader dr = data.DataReader)
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        tab.AddCol("No." + dr["id"].ToString());
                        tab.AddCol(HttpUtility.HtmlEncode(dr["name"].ToString()));
                        tab.AddCol(dr["signupcount"].ToString());
                        tab.AddCol(dr["createtime"].ToString());
                        // Only the string "0" shows as not passed. Any other state value,
                        // including an empty one, shows as passed.
                        tab.AddCol(dr["state"].ToString() == "0" ? "未通过" : "通过");
                        // Both values are URL-encoded for the query string and then
                        // attribute-encoded, so the joined link stays valid inside the href.
                        tab.AddCol(string.Format("<a href=\"onlinesignupinfo.aspx?id={0}&amp;productid={1}\">详情</a>", HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(dr["id"].ToString())), HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(PageRequest.GetQueryString("q_productid")))));
                        tab.AddRow();
                    }
                }
            }
            string table = tab.GetTable() + data.PageToolBar;
            // The reader was already closed by the using block. This releases the rest of the
            // paged result before the markup is assigned.
            data.Dispose(); data = null;

            this.litInfo.Text = table;
        }
        private void del(int id)
        {
            GroupBuy_OnlineSignUpInfo bll = new GroupBuy_OnlineSignUpInfo();
            bll.Delete(id);
            Response.Write("ok");
        }
    }
}
