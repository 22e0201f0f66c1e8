/*
 * Lists stored email addresses in a paged HTML table, each row with a link to a send-mail page and
 * a script-driven delete link. A form post that carries both Option and id is handled as a
 * command: "del" deletes the record by id and writes "ok", and the response is then ended so no
 * page markup follows. Any other request renders the table and the paging toolbar into lblList on
 * first load only.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Web.UI;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public class email_order_list : System.Web.UI.Page
    {
        protected Literal lblList;

        /// <summary>
        /// Shared business object used by the list, the delete command and the state toggle.
        /// </summary>
        QuameLor.BLL.Accessories.EmailOrder bll = new QuameLor.BLL.Accessories.EmailOrder();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both form fields must be non-empty to count as a command. A post with only one of
            // them falls through, and because it is a postback nothing is rendered.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                string option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                if (option == "del")
                {
                    Del(id.ToString());
                }
                // The response ends for any option, so an unrecognised option returns an empty
                // body rather than "ok".
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                lblList.Text = GetList();
            }
        }

        protected string GetList()
        {
            Table table = new Table();
            DataByPage dataByPage = bll.GetList();
            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "邮箱");
            table.AddHeadCol("", "添加时间");
            table.AddHeadCol("", "操作");
            // Closes the header row; each data row below is likewise closed after its four cells.
            table.AddRow();
            using (SqlDataReader reader = dataByPage.DataReader)
            {
                // A missing or invalid pageindex below 1 is treated as page 1.
                int nowPage = PageRequest.GetInt("pageindex");
                if (nowPage < 1) { nowPage = 1; }
                int id = 0;
                // With no reader the table keeps only its header row.
                if (reader != null)
                    while (reader.Read())
                    {
                        id++;
                        // Numbering continues across pages at 15 rows per page; on page 3 the
                        // first row is 15*2+1 = 31.
                        string toColid = (15 * (nowPage - 1) + id).ToString();
                        table.AddCol(toColid);
                        string email = reader["email"].ToString();
                        table.AddCol(HttpUtility.HtmlEncode(email));
                        table.AddCol(reader["createdate"].ToString());
                        // The email is URL-encoded for the query string and then attribute-encoded
                        // for the href. The record id is attribute-encoded into the Del(id, this)
                        // call made by the page's script.
                        table.AddCol(string.Format("<a href=\"email_order_send.aspx?q_email={0}\">发送邮件</a> <a href='javascript:void(0)' onclick='Del({1}, this)'>删除</a>", HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(email)), HttpUtility.HtmlAttributeEncode(reader["id"].ToString())));
                        table.AddRow();
                    }
            }
            string str = table.GetTable() + dataByPage.PageToolBar;
            dataByPage.Dispose();
            dataByPage = null;
            return str;
        }
        /// <summary>
        /// "ok" is the whole response body, because Page_Load ends the response straight after this
        /// call.
        /// </summary>
        private void Del(string id)
        {
            bll.Delete(id);
            Response.Write("ok");
        }
        /// <summary>
        /// Flips state between 0 and 1: a state of 0 becomes 1, and any other value becomes 0. Both
        /// branches write "ok".
        /// </summary>
        private void SetUse(int id)
        {
            QuameLor.Model.Accessories.EmailOrder emailOrderModel = bll.GetModelByID(id);
            if (emailOrderModel.state == 0)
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
    }
}
