/*
 * Admin list page for product questions and their replies. A form post with Option and id runs a
 * command: delete a question with its replies, write SortID into the question's replyCount, or
 * flip its State flag. Each command writes "ok" and then ends the response. Otherwise the first
 * load renders the table from bll.GetList, filtered by uId or ProId when q_uid or q_pid is
 * positive. The search click renders it unfiltered.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using System.Collections.Generic;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public class proask_list : System.Web.UI.Page
    {
        protected TextBox w_l_proName;
        protected TextBox w_l_UserEmail;
        protected LinkButton lbtnSearch;
        protected Literal lblList;
        
        /// <summary>
        /// bll handles questions and rbll their replies; Del uses both.
        /// </summary>
        QuameLor.BLL.Product.ProductAsk bll = new QuameLor.BLL.Product.ProductAsk();
        QuameLor.BLL.Product.ProAskReply rbll = new QuameLor.BLL.Product.ProAskReply();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Option and id must both be non-empty; other Option values end with an empty reply.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string action = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (action == "del")
                {
                    Del(id.ToString());
                }
                else if (action == "sort")
                {
                    // SortID here is the number typed into the reply-count box rendered in the
                    // list.
                    int isuse = PageRequest.GetFormInt("SortID");
                    SetSort(id, isuse);
                }
                else if (action == "isuse")
                {
                    SetUse(id);
                }
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // q_uid takes priority: with both set, only the uId filter applies.
                if (PageRequest.GetQueryInt("q_uid") > 0)
                {
                    lblList.Text = GetList("1=1 and uId= " + PageRequest.GetQueryInt("q_uid"));
                }
                else if (PageRequest.GetQueryInt("q_pid") > 0)
                {
                    lblList.Text = GetList("1=1 and ProId= " + PageRequest.GetQueryInt("q_pid"));
                }
                else
                    lblList.Text = GetList("1=1");
            }
        }

        /// <summary>
        /// where is passed to bll.GetList as condition text; eight headers are written, then one
        /// row per record, then the paging toolbar.
        /// </summary>
        protected string GetList(string where)
        {
            Table objTable = new Table();
            DataByPage dbp = bll.GetList(where);
            objTable.AddHeadCol("", "序号");            
            objTable.AddHeadCol("", "提问人");
            objTable.AddHeadCol("", "商品名");
            objTable.AddHeadCol("", "标题");
            objTable.AddHeadCol("", "是否审核");
            objTable.AddHeadCol("", "添加时间");
            objTable.AddHeadCol("", "回复数");
            objTable.AddHeadCol("", "操作");
            
            objTable.AddRow();
            using (SqlDataReader dr = dbp.DataReader)
            {
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1) { pageindex = 1; }
                int i = 0;
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        i++;
                        // 15 rows per page: page 2, row 4 shows 19. A pageindex below 1 counts as
                        // page 1.
                        string rowID = ((15 * (pageindex - 1)) + i).ToString();                        
                        objTable.AddCol(rowID);
                        objTable.AddCol(Server.HtmlEncode(dr["UserEmail"].ToString()));
                        objTable.AddCol(Server.HtmlEncode(dr["proName"].ToString()));
                        // The Title is cut to 15 by SubString and then encoded.
                        objTable.AddCol(Server.HtmlEncode(StringHelper.SubString(dr["Title"].ToString(), 15)));
                        objTable.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"点击改变状态\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dr["id"].ToString(), dr["State"].ToString()));
                        objTable.AddCol(dr["CreateDate"].ToString());
                        // The editable box holds replyCount, and its blur calls SetSort with the
                        // row id, which reaches the "sort" branch and SetSort below.
                        objTable.AddCol(String.Format("<input id='txtSort{0}' value='{1}' size='5' onblur='SetSort({0})'/>", dr["id"].ToString(), dr["replyCount"].ToString()));
                        // The reply link passes the question id as q_id to the reply list page.
                        objTable.AddCol(String.Format("<a href=proaskreply_list.aspx?q_id={0}>查看回复</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>", dr["id"].ToString()));
                        objTable.AddRow();

                    }
                }
            }
            // PageToolBar is read before Dispose releases the DataByPage.
            string htmStr = objTable.GetTable() + dbp.PageToolBar;
            dbp.Dispose();
            dbp = null;
            return htmStr;
        }

        /// <summary>
        /// Replies with askId equal to id are deleted one at a time before the question itself, so
        /// no reply is left pointing at a removed question.
        /// </summary>
        private void Del(string id)
        {
           List<QuameLor.Model.Product.ProAskReply> voteList = new List<QuameLor.Model.Product.ProAskReply>();
           voteList = rbll.GetAll("1=1 and askId=" + id);
           for (int i = 0; i < voteList.Count; i++)
           {
               rbll.Delete(voteList[i].ID.ToString());                
           }
            bll.Delete(id);
            
            Response.Write("ok");
        }
        /// <summary>
        /// Writes 1 when State is 0 and 0 otherwise.
        /// </summary>
        private void SetUse(int id)
        {
            QuameLor.Model.Product.ProductAsk pro=bll.GetModelByID(id);
            if (pro.State == 0)
            {
                bll.Amend(id, "State", 1);
                Response.Write("ok");
            }
            else
            {
                bll.Amend(id, "State", 0);
                Response.Write("ok");
            }
        }
        /// <summary>
        /// Stores the posted number in the replyCount column, not in a sort column.
        /// </summary>
        private void SetSort(int id, int sort)
        {
            bll.Amend(id, "replyCount", sort);
            Response.Write("ok");
        }
        protected void lbtnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList("1=1");
        }
    }
}
