/*
 * Admin page that lists card-shopping records as an HTML table and also serves as the endpoint for
 * deleting one of them. On a first GET that carries both "Option" and "id" form values, the
 * request acts as a command: "del" removes the row and writes "ok", and the response then ends.
 * Without those values, the page renders every record. Button1 builds a filter from the start
 * date, end date and user name inputs and redraws the same table through GetList. Both Delete and
 * GetList use the shared bll field.
 */
using System;
using System.Data.SqlClient;
using QuameLor.BLL.Order;
using QuameLor.Model.Member;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;

namespace QuameLor.Web.admin.order
{
    public class order_shop_list : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.Literal lblList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
                {
                    string Option = Request.Form["Option"].Trim();
                    string ID = PageRequest.GetFormString("id");
                    if (Option == "del")
                    {
                        Delete(ID);
                    }
                    // The response ends for any Option value, so an option other than "del" gets
                    // an empty body and no page markup.
                    Response.End();
                }
                else
                    lblList.Text = GetList("1=1");
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        private void Delete(string id)
        {
            // Delete clears the shared bll field, so nothing later in the same request may use it;
            // Page_Load ends the response right after this call.
            bll.Delete(id);
            Response.Write("ok");
            bll = null;
        }
        /// <summary>
        /// 获取数据列表
        /// </summary>
        private string GetList(string where)
        {
            QuameLor.Common.WebPage.Table t = new QuameLor.Common.WebPage.Table();
            // The where text goes to bll.GetList unchanged. The header row is closed by AddRow
            // before the data rows, and each data row is closed by its own AddRow after its cells.
            DataByPage db = bll.GetList(where);
            t.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" />选择");
            t.AddHeadCol("", "用户账号");
            t.AddHeadCol("", "商品名称");
            t.AddHeadCol("", "类型");
            t.AddHeadCol("", "添加日期");
            t.AddHeadCol("", "操作");
            t.AddRow();
            // The reader is disposed by the using block. PageToolBar is read only after the loop,
            // and db is disposed after that.
            using (SqlDataReader reader = db.DataReader)
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        t.AddCol("<input ID=\"cBox\" type=\"checkbox\" value=\"" + reader["id"].ToString() + "\" />");
                        // An empty userid is shown as the anonymous-user label; any other value is
                        // HTML-encoded.
                        t.AddCol(!string.IsNullOrEmpty(reader["userid"].ToString()) ? Server.HtmlEncode(reader["userid"].ToString()) : "匿名用户");
                        // The product name links to the product page by productid and is followed
                        // by quantity, style and yardage. Style gets a trailing space only when it
                        // is non-empty, so quantity 2, style "Red", yardage "M" renders as "2 Red
                        // M".
                        t.AddCol(string.Format("<a href=\"../../product/product_content.aspx?q_proId={1}\" target=_blank>{0}</a> <span style=\"text-decoration:underline;\"><font color=\"#FF0033\">{2}</font> <font color=\"#6699CC\">{3}</font><font color=\"#6699CC\">{4}</font></span>", Server.HtmlEncode(reader["proname"].ToString()), Server.HtmlEncode(reader["productid"].ToString()), Server.HtmlEncode(reader["quantity"].ToString()), string.IsNullOrEmpty(reader["style"].ToString()) ? "" : Server.HtmlEncode(reader["style"].ToString()) + " ", Server.HtmlEncode(reader["yardage"].ToString())));
                        // A type of "1" is labelled as a gift pack; every other value is labelled
                        // as a product.
                        t.AddCol(reader["type"].ToString() == "1" ? "礼包" : "商品");
                        t.AddCol(reader["ShoppingDate"].ToString());
                        t.AddCol(string.Format("<a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", reader["id"].ToString()));
                        t.AddRow();
                    }
                }
            }
            string s = t.GetTable() + db.PageToolBar;
            db.Dispose();
            db = null;
            return s;

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string sDate = Request["ShoppingDateD"];
            string eDate = Request["ShoppingDateX"];
            string UserName = Request["UserName"];
            // The filter starts with " 1=1" so that each optional clause can be appended with a
            // leading " and ".
            string DateStr = " 1=1";
            string Date = string.Empty;
            // When the start date is later than the end date, the error panel is shown and Date
            // stays empty, so the list is still refreshed, filtered only by user name.
            if (sDate != "" && eDate != "")
            {
                if (Convert.ToDateTime(sDate) > Convert.ToDateTime(eDate))
                {
                    ltlMsg.Text = "起始日期大于结束日期";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
                else
                {
                    pnlMsg.Visible = false;
                    // One day is added to the end date so the whole end day is included: an end of
                    // day D becomes midnight of D+1.
                    Date = " and ShoppingDate between '" + Convert.ToDateTime(sDate) + "' and '" + Convert.ToDateTime(eDate).AddDays(1) + "' ";
                }
            }
            if (sDate != "" && eDate == "")
                Date = " and ShoppingDate >= '" + Convert.ToDateTime(sDate) + "' ";
            if (sDate == "" && eDate != "")
                Date = " and ShoppingDate <= '" + Convert.ToDateTime(eDate).AddDays(1) + "' ";

            string WhereUserName = string.Empty;
            if (UserName != "")
            {
                // The filter is a substring match on userid, with single quotes doubled before the
                // value is embedded in the where text.
                WhereUserName = " and userid like '%" + (UserName ?? string.Empty).Replace("'", "''") + "%' ";
            }
            string Where = DateStr + Date + WhereUserName;

            lblList.Text = GetList(Where);
        }
        CardShopping bll = new CardShopping();
        MemberAccount mbll = new MemberAccount();
    }
}
