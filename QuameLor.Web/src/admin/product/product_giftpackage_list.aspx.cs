/*
 * Admin page for gift packages that answers two kinds of request. A form post carrying both Option
 * and id runs a delete, a sort change or a state toggle, writes "ok" and ends the response. Any
 * other first request renders a paged HTML table into lblList. Each handler creates its own
 * ProGiftPackage business object, so no state is shared between calls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;

namespace QuameLor.Web.admin.product
{
    public class product_giftpackage_list : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal lblList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields must be non-empty to count as an action; an unrecognised Option writes
            // nothing but still reaches Response.End.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (option == "del")
                {
                    Del(id.ToString());
                }
                else if (option == "sort")
                {
                    int sortID = PageRequest.GetFormInt("SortID");
                    SetSort(id, sortID);
                }
                else if (option == "isuse")
                {
                    SetUse(id);
                }
                // Ending here keeps the page markup out of the reply, so the caller receives only
                // "ok" or an empty body.
                Response.End();
            }
            else
            {
                if (!this.Page.IsPostBack)
                {
                    this.lblList.Text = GetList();
                }
            }
        }

        protected string GetList()
        {
            QuameLor.Common.WebPage.Table pack = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.ProGiftPackage gift = new QuameLor.BLL.Product.ProGiftPackage();
            QuameLor.Common.DataBase.DataByPage pagerList = gift.GetList();
            pack.AddHeadCol("", "序号");
            pack.AddHeadCol("", "名称");
            pack.AddHeadCol("", "价格");
            pack.AddHeadCol("", "是否可用");
            pack.AddHeadCol("", "操作");
            pack.AddRow();
            using (System.Data.SqlClient.SqlDataReader rdr = pagerList.DataReader)
            {
                // A missing or non-positive pageindex is clamped to 1 so the row numbering below
                // starts at 1.
                int pi = PageRequest.GetInt("pageindex");
                if (pi < 1)
                {
                    pi = 1;
                }
                int ri = 0;
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        ri++;
                        // Row numbers assume 15 rows per page: with pageindex 3, the second row
                        // gets 15*(3-1)+2 = 32.
                        string order = ((15 * (pi - 1)) + ri).ToString();
                        // The label's cid and sort attributes carry the record id and current sort
                        // value for the page's client script.
                        pack.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>",
                            order,
                            rdr["id"].ToString(),
                            rdr["sort"].ToString()));
                        pack.AddCol(rdr["GiftName"].ToString());
                        pack.AddCol(rdr["Price"].ToString());
                        // The image file name is the state value itself, so state 0 shows 0.gif
                        // and state 1 shows 1.gif.
                        pack.AddCol(
                            string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>",
                            rdr["id"].ToString(), rdr["state"].ToString()));
                        pack.AddCol(string.Format("<a href=productgiftpackage_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>",
                            rdr["id"].ToString()));
                        pack.AddRow();
                    }
                }
            }
            // The reader is already closed by the using block; the toolbar is read before
            // pagerList is disposed.
            string na = pack.GetTable() + pagerList.PageToolBar;
            pagerList.Dispose();
            pagerList = null;
            return na;

        }

        /// <summary>
        /// The id arrives as integer text because it was parsed with GetFormInt before being
        /// converted back to a string.
        /// </summary>
        private void Del(string id)
        {
            QuameLor.BLL.Product.ProGiftPackage gift = new QuameLor.BLL.Product.ProGiftPackage();
            gift.Delete(id);
            this.Response.Write("ok");
            
        }

        private void SetSort(int id, int sort)
        {
            QuameLor.BLL.Product.ProGiftPackage gift = new QuameLor.BLL.Product.ProGiftPackage();
            gift.Amend(id, "sort", sort);
            this.Response.Write("ok");
        }

        private void SetUse(int id)
        {
            QuameLor.BLL.Product.ProGiftPackage gift = new QuameLor.BLL.Product.ProGiftPackage();
            QuameLor.Model.Product.ProGiftPackage model = gift.GetModelByID(id);
            // Toggles the state: 0 becomes 1, and any other value becomes 0; both branches reply
            // "ok".
            if (model.State ==0)
            {
                gift.Amend(id, "state", 1);
                this.Response.Write("ok");
            }
            else
            {
                gift.Amend(id, "state", 0);
                this.Response.Write("ok");
            }
        }
    }
}
