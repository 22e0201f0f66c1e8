/*
 * Lists magazine records for administrators and also answers small AJAX posts. A POST that carries
 * both Option and id is handled first. "del" deletes the record and "isuse" flips its state, and
 * each writes "ok" before the response is ended, so no page markup follows. Any other request
 * builds the table of records and the pager markup into lblList on the first load. The search
 * button rebuilds the same list on postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.Model.Member;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using Table = QuameLor.Common.WebPage.Table;
namespace QuameLor.Web.admin.member
{
    public class magazine_record_list : System.Web.UI.Page
    {
        protected TextBox w_l_recivename;
        protected DropDownList w_d_state;
        protected LinkButton btnSearch;
        protected Literal lblList;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 数据处理
            // Both form fields must be non-empty to enter this branch; an unknown Option still
            // reaches Response.End and returns an empty body.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                // Option is read from Request.Form and trimmed, so a value sent with spaces, such
                // as " del ", still matches.
                string Option = Request.Form["Option"].Trim();
                int ID = PageRequest.GetFormInt("id");

                if (Option == "del")
                {

                    // The id is read as an int through GetFormInt and handed to Del as its string
                    // form.
                    Del(ID.ToString());

                }
                else if (Option == "isuse")
                {
                    SetUse(ID);

                }
                // Ending here means the AJAX caller gets only the "ok" text and none of the page's
                // markup.
                Response.End();

            }
            #endregion



            #region 页面反馈
            else if (!this.Page.IsPostBack)
            {
                this.lblList.Text = GetList();

            }
            #endregion
        }

        #region 获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        protected string GetList()
        {

            Table list = new Table();
            QuameLor.BLL.Member.Magazine bll = new QuameLor.BLL.Member.Magazine();
            DataByPage modelList = bll.GetList();


            list.AddHeadCol("", "名字");
            list.AddHeadCol("", "邮编");
            list.AddHeadCol("", "手机");
            list.AddHeadCol("", "添加日期");
            list.AddHeadCol("", "是否发包");
            list.AddHeadCol("", "操作");
            list.AddRow();
            using (SqlDataReader dataReader = modelList.DataReader)
            {
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        // Name, zip and phone are HTML-encoded before they go into the cell; the
                        // date is written as the reader's ToString output.
                        list.AddCol(HttpUtility.HtmlEncode(dataReader["recivename"].ToString()));
                        list.AddCol(HttpUtility.HtmlEncode(dataReader["zip"].ToString()));
                        list.AddCol(HttpUtility.HtmlEncode(dataReader["phone"].ToString()));
                        list.AddCol(dataReader["createdate"].ToString());
                        // The state value becomes the icon file name, for example 0.gif or 1.gif
                        // for the two values SetUse writes. The record id goes to the client-side
                        // SetIsUser call.
                        list.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{0}.gif' style=\"cursor:pointer;\" onclick='SetIsUser({1})' alt='点击改变状态'/>", dataReader["state"].ToString(), dataReader["id"].ToString()));
                        // The view link and the client-side Del call both use the record id; Del
                        // also gets the clicked element.
                        list.AddCol(string.Format("<a href=magazine_record_view.aspx?id={0}>查看</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", dataReader["id"].ToString()));
                        list.AddRow();
                    }
            }


            string str = list.GetTable() + modelList.PageToolBar;
            modelList.Dispose();

            modelList = null;
            return str;
        }
        #endregion

        #region 操作
        /// <summary>
        /// 删除
        /// </summary>
        private void Del(string id)
        {

            QuameLor.BLL.Member.Magazine bll=new QuameLor.BLL.Member.Magazine();
            bll.Delete(id);
            Response.Write("ok");

        }

        /// <summary>
        /// 设置可用状态
        /// </summary>
        /// <param name="id"></param>
        private void SetUse(int id)
        {

            QuameLor.BLL.Member.Magazine bll = new QuameLor.BLL.Member.Magazine();
            Magazine model = bll.GetModelByID(id);
            // A state of 0 becomes 1, and any other value becomes 0, so 1 and 2 both become 0.
            // Either way the reply is "ok".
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
        /// <summary>
        /// Page_Load fills the list only on the first request, so a search postback rebuilds it
        /// here.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.lblList.Text = GetList();
        }
    }
}
