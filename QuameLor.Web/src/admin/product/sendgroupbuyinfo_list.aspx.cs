/*
 * Lists group-buy activities as a paged HTML table and handles delete requests posted by the
 * client-side Del function. A first request that carries Option and a positive id runs the action,
 * writes a bare response and ends it; any other first request renders the list. Each row shows the
 * total sign-ups, a time-based status and the review state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Order;
using QuameLor.Model.Order;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;
using QuameLor.Common.WebPage;
using System.Data.SqlClient;



namespace QuameLor.Web.admin.product
{
    public partial class sendgroupbuyinfo_list : System.Web.UI.Page
    {
        #region 功能函数

        /// <summary>
        /// 初始化...
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An action post needs both a non-empty Option and an id greater than zero;
                // otherwise the list is rendered.
                if (Common.WebPage.PageRequest.GetFormString("Option") != string.Empty && Common.WebPage.PageRequest.GetFormInt("id") > 0)
                {
                    string Option = Request.Form["Option"].Trim();
                    int postid = Common.WebPage.PageRequest.GetFormInt("id");
                    switch (Option)
                    {
                        case "del"://删除
                            del(postid);
                            break;
                        default:
                            break;
                    }
                    // Stops page rendering, so the client receives only what the action wrote; an
                    // unknown Option ends with an empty body.
                    Response.End();
                }
                
                else
                    GetList();
            }
        }

        /// <summary>
        /// 得到列表
        /// </summary>
        protected void GetList()
        {

            QuameLor.Web.UI.SysParameter aa = new QuameLor.Web.UI.SysParameter();

            QuameLor.Common.WebPage.Table _table = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.Product_SendGroupBuyInfo xx = new QuameLor.BLL.Product.Product_SendGroupBuyInfo();

            // The paging reader drives the rows, and PageToolBar is appended below the table.
            QuameLor.Common.DataBase.DataByPage byPage = xx.GetList();
            QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo list = new QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo();
            DataTable dt = null;
            _table.AddHeadCol("10%", "活动编号");

            _table.AddHeadCol("10%", "活动名称");

            _table.AddHeadCol("15%", "发布时间");
            _table.AddHeadCol("15%", "报名情况");
            _table.AddHeadCol("12%", "活动状态");
            _table.AddHeadCol("8%", "审核");
            _table.AddHeadCol("20%", "操作");
            _table.AddRow();
            using (SqlDataReader dr = byPage.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        int count = 0;
                        // This runs one extra query per activity; the signupcount values of all
                        // its sign-up rows are summed.
                        dt = list.GetActivityList(dr["id"].ToString());
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                count += Convert.ToInt32(dt.Rows[i]["signupcount"].ToString());
                            }
                        }
                        _table.AddCol("No." + dr["id"].ToString());
                        _table.AddCol(HttpUtility.HtmlEncode(dr["title"].ToString()));
                        _table.AddCol(dr["createtime"].ToString());
                        // Links to the sign-up list filtered by activity id and product id.
                        _table.AddCol(String.Format(count.ToString() + "人已报名（<a href='onlinesignupinfo_list.aspx?w_d_sid={0}&q_productid={1}'>查看</a>）", dr["id"].ToString(), dr["productid"].ToString()));
                       
                        _table.AddCol(ActivityState(dr["activitystarttime"].ToString(), dr["activityendtime"].ToString()));
                        // A state of "0" means not approved; any other value shows as approved.
                        _table.AddCol(dr["state"].ToString() == "0" ? "未通过" : "通过");
                        // Del receives the activity id and the clicked link and posts the delete
                        // back to this page.
                        _table.AddCol(String.Format("<a href='sendgroupbuyinfo.aspx?id={0}'>详情</a>  <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", dr["id"].ToString()));
                        _table.AddRow();
                    }
            }
            string result = _table.GetTable() +byPage.PageToolBar;
            byPage.Dispose();
            byPage = null;
            this.litInfo.Text = result;

        }

        /// <summary>
        /// Compares the current time with the activity window, where the start is inclusive and the
        /// end exclusive; when now equals the end exactly, no branch matches and an empty string is
        /// returned.
        /// </summary>
        protected string ActivityState(string starttime, string endtime)
        {
            string States = "";
             // Both strings are parsed with Convert.ToDateTime, so they must be in a date format
             // the current culture accepts.
             if (Convert.ToDateTime(starttime) <= DateTime.Now && DateTime.Now < Convert.ToDateTime(endtime))
             {
                 States = "正在召集中...";
             }
             else if (DateTime.Now > Convert.ToDateTime(endtime))
             {
                 States = "报名以结束";
             }
             else if (DateTime.Now < Convert.ToDateTime(starttime))
             {
                 States = "报名还未进行";
             }
            return States;
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void del(int id)
        {
            QuameLor.BLL.Product.Product_SendGroupBuyInfo list = new QuameLor.BLL.Product.Product_SendGroupBuyInfo();
            QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo orderinfolist = new QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo();
            // Fetches the sign-ups that belong to the activity so that each one can be removed by
            // its own id.
            DataTable dt = orderinfolist.GetActivityList(id.ToString());
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    orderinfolist.Delete(Convert.ToInt32(dt.Rows[i]["id"].ToString()));
                }
                
            }
            // The activity is removed only after its sign-up rows.
            list.Delete(id);
            Response.Write("ok");
        }
        #endregion

    }
}
