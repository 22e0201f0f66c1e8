/*
 * Admin list page for gift-package records that also answers small form posts sent by its own page
 * script. A post that carries both Option and id is treated as a command: delete, set the sort
 * number, or flip the usable state. The command answers with the text ok and the response is then
 * ended, so no page markup follows. Any other first request renders the record table into lblList.
 * Each command and the list build their own ProGifts business object, so no state is shared
 * between requests.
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
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.product
{
    public class product_giftpackage : System.Web.UI.Page
    {
        protected Literal lblList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both form fields must be non-empty to take the command path. A post missing either
            // falls through to the rendering branch, which only redraws the list on a non-postback
            // request.
            if (PageRequest.GetFormString("Option")!=string.Empty && PageRequest.GetFormString("id")!=string.Empty)
            {
                string Option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (Option == "del")
                {
                    Del(id.ToString());
                }
                else if (Option == "sort")
                {
                    int SortID = PageRequest.GetFormInt("SortID");
                    SetSort(id, SortID);
                }
                else if (Option == "isuse")
                {
                    SetUse(id);
                }
                // The response is ended even for an unrecognised Option, in which case the client
                // gets an empty body instead of ok.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    lblList.Text = GetList();
                }
            }
        }

        protected string GetList()
        {
            Table tab = new Table();
            QuameLor.BLL.Product.ProGifts bModel = new QuameLor.BLL.Product.ProGifts();
            DataByPage dp = bModel.GetList();
            tab.AddHeadCol("", "类别ID");
            tab.AddHeadCol("", "尺码名称值");
            tab.AddHeadCol("", "排序");
            tab.AddHeadCol("", "是否可用");
            tab.AddHeadCol("", "操作");
            tab.AddRow();
            
            using (SqlDataReader dr = dp.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                      QuameLor.BLL.Product.Productclass bClass = new QuameLor.BLL.Product.Productclass();
                      // A separate category lookup runs for each row, keyed by the row's cid
                      // column; Convert.ToInt32 throws if that column's text is not a number.
                      QuameLor.Model.Product.Productclass mClass = bClass.GetModelID(Convert.ToInt32(dr["cid"].ToString()));
                      if (mClass!=null)
                        tab.AddCol( mClass.Name);
                      
                      tab.AddCol(dr["name"].ToString());
                      // The row id is embedded in both the element id and the blur handler, so the
                      // page script can find the txtSort input of the row whose sort number
                      // changed.
                      tab.AddCol("<input id='txtSort" + dr["id"].ToString() + "' value='" + dr["sort"].ToString() + "' size='5' onblur='SetSort(" + dr["id"].ToString() + ")'/>");
                      // The state value is used directly as the image file name, so each state
                      // code needs a matching .gif in that folder.
                      tab.AddCol("<img src='/App_Themes/admin/style/images/201007/" + dr["state"].ToString() + ".gif' style=\"cursor:pointer;\" onclick='SetIsUser(" + dr["id"].ToString() + ")' alt='点击改变状态'/>");
                      tab.AddCol("<a href=size_edit.aspx?id=" + dr["id"].ToString() + ">编辑</a> <a href='javascript:void(0)' onclick='Del(" + dr["id"].ToString() + ", this)'>删除</a>");
                      tab.AddRow();
                    }
            }
            // The pager markup is read from the same DataByPage object after the reader has been
            // consumed, and the object is disposed only once both are used.
            string Reval = tab.GetTable()+dp.PageToolBar;
            dp.Dispose();
            dp = null;
            return Reval;
           
        }

        private void Del(string id)
        {
            QuameLor.BLL.Product.ProGifts bModel = new QuameLor.BLL.Product.ProGifts();
            bModel.Delete(id);
            Response.Write("ok");
        }

        private void SetSort(int id,int sort)
        {
            QuameLor.BLL.Product.ProGifts bModel = new QuameLor.BLL.Product.ProGifts();
            bModel.Amend(id, "sort", sort);
            Response.Write("ok");
        }

        private void SetUse(int id)
        {
            QuameLor.BLL.Product.ProGifts bModel = new QuameLor.BLL.Product.ProGifts();
            QuameLor.Model.Product.ProGifts mModel = bModel.GetModelByID(id);
            // This flips the state rather than setting it: state 0 becomes 1, and any other value,
            // such as 1 or 2, becomes 0.
            if (mModel.State==0)
            {
                bModel.Amend(id, "state", 1);
                Response.Write("ok");
            }
            else
            {
                bModel.Amend(id, "state", 0);
                Response.Write("ok");
            }
        }
    }
}
