/*
 * Lists the replies to one product question for administrators and lets them approve, unapprove or
 * delete a reply, or post a new administrator reply. Page_Load takes one of two paths. A form post
 * carrying Option and id runs an action that writes a bare "ok" and ends the response. Any other
 * request attaches validation and, on first load, renders the table. Every approval change, every
 * delete of an approved reply and every new reply also adjusts the parent question's replyCount,
 * so that count follows the replies with nonzero State.
 */
namespace QuameLor.Web.admin.accessories
{
    using QuameLor.BLL.Product;
    using QuameLor.Common.DataBase;
    using QuameLor.Common.WebPage;
    using QuameLor.Model.Product;
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class proaskreply_list : System.Web.UI.Page
    {
        /// <summary>
        /// bll handles replies and abll handles their parent questions. Each handler overwrites
        /// amodel with the parent question before changing its count.
        /// </summary>
        QuameLor.BLL.Product.ProAskReply bll = new QuameLor.BLL.Product.ProAskReply();
        QuameLor.BLL.Product.ProductAsk abll = new QuameLor.BLL.Product.ProductAsk();
        QuameLor.Model.Product.ProductAsk amodel = new QuameLor.Model.Product.ProductAsk();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A request counts as an action when both form values are non-empty. An Option other
            // than del or isuse does nothing but still ends with an empty response.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string Option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");

                if (Option == "del")
                {
                    Del(id.ToString());//删除
                }
                else if (Option == "isuse")
                {
                    SetUse(id);//设置使用状态
                }

                // Ends the response so only the handler's "ok" text is sent, without the page
                // markup.
                Response.End();
            }
            else
            {
                InitWebControl();
                if (!Page.IsPostBack)
                {
                    // The reply list is filtered to the question whose id arrives as q_id in the
                    // query string.
                    lblList.Text = GetList("1=1 and askId=" + PageRequest.GetQueryInt("q_id"));
                }
            }
        }
        #region 默认加载
        #region 列表数据

        protected string GetList(string where)
        {
            //初始化table对象，样式自定义
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            DataByPage dataPage = bll.GetList(where);
            //表头
            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "回复人");
            table.AddHeadCol("", "内容");
            table.AddHeadCol("", "是否审核");
            table.AddHeadCol("", "添加时间");
            table.AddHeadCol("", "操作");

            table.AddRow();
            using (SqlDataReader dr = dataPage.DataReader)
            {
                int currentPageIndex = PageRequest.GetInt("pageindex");
                if (currentPageIndex < 1)
                    currentPageIndex = 1;
                int i = 0;
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        i++;
                        // Row numbers continue across pages. On page 2 the third row gets 15 * (2
                        // - 1) + 3 = 18. A missing or non-positive pageindex counts as page 1.
                        string keyValue = (15 * (currentPageIndex - 1) + i).ToString();
                        table.AddCol(keyValue);
                        table.AddCol(HttpUtility.HtmlEncode(dr["userId"].ToString()));
                        table.AddCol(HttpUtility.HtmlEncode(dr["Body"].ToString()));
                        // The State value picks the icon, so State 1 shows 1.gif. Clicking the
                        // icon passes the reply id to the client function SetIsUser.
                        table.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{0}.gif' style=\"cursor:pointer;\" onclick='SetIsUser({1})' alt='点击改变状态'/>", dr["State"].ToString(), dr["id"].ToString()));

                        table.AddCol(dr["CreateDate"].ToString());
                        table.AddCol(string.Format("<a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", dr["id"].ToString()));
                        table.AddRow();
                    }
                }
            }
            // The pager toolbar is read before dataPage is disposed.
            string tbContent = table.GetTable() + dataPage.PageToolBar;
            dataPage.Dispose();
            dataPage = null;
            return tbContent;
        }

        #endregion

        #region 页面对象初始化===========================
        private void InitWebControl()
        {

            QuameLor.Common.WebPage.WebControl.Validate(txtBody, "请输入回复的内容", "isnull", "必填", "该项为必填项");

            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        #endregion
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        private void Del(string id)
        {
            QuameLor.Model.Product.ProAskReply model = bll.GetModelByID(Convert.ToInt32(id));
            amodel = abll.GetModelByID(Convert.ToInt32(model.askId));
            int replyCount = amodel.replyCount;
            // A reply was counted only if its State was nonzero, so only then is the question's
            // replyCount lowered before the row is deleted.
            if (model.State != 0)
            {
                amodel.replyCount = replyCount - 1;
                abll.Amend(amodel);
            }
            bll.Delete(id);
            Response.Write("ok");
        }
        #endregion

        #region 修改启用状态
        /// <summary>
        /// 使用和不使用
        /// </summary>
        /// <param name="id"></param>
        private void SetUse(int id)
        {
            QuameLor.Model.Product.ProAskReply model = bll.GetModelByID(id);
            amodel = abll.GetModelByID(Convert.ToInt32(model.askId));
            int replyCount = amodel.replyCount;
            // State 0 becomes 1 and the count rises by one. Any other State becomes 0 and the
            // count falls by one.
            if (model.State == 0)
            {
                model.State = 1;
                bll.Amend(model);
                amodel.replyCount = replyCount + 1;
                abll.Amend(amodel);
                Response.Write("ok");
            }
            else
            {
                model.State = 0;
                bll.Amend(model);
                amodel.replyCount = replyCount - 1;
                abll.Amend(amodel);
                Response.Write("ok");
            }

        }
        #endregion

        /// <summary>
        /// 提交回复
        /// </summary>
        protected void btnOk_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(PageRequest.GetQueryString("q_id"));
            QuameLor.Model.Product.ProAskReply model = new QuameLor.Model.Product.ProAskReply();
            model.uId = 0;
            model.userId = "管理员@qq.com";
            model.askId = id;
            model.Body = txtBody.Text;
            model.CreateDate = DateTime.Now;
            // Administrator replies are stored with State 1 at once, which is why the question's
            // count is raised right after.
            model.State = 1;
            bll.Add(model);
            amodel = abll.GetModelByID(id);
            int replyCount = amodel.replyCount;
            amodel.replyCount = replyCount + 1;
            abll.Amend(amodel);
            // Redirects to the same URL without ending the response abruptly, so the following GET
            // rebuilds the list with the new reply.
            Response.Redirect(Request.Url.ToString(),false);

        }   
    }
}
