/*
 * Admin list page for the questions of one survey, chosen by QuestID. On a first load, a form post
 * with Option and id deletes a single question ("del") or several ("delAll"), then ends the
 * response. Otherwise the table is built from questionBll.GetList and placed in LitQuestion.
 * QuestionType turns the stored type code into a label, and the select handler rebuilds the table.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Model.Accessories;
using QuameLor.BLL.Accessories;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Web.UI;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.accessories
{
    public class question_list : System.Web.UI.Page
    {
        protected TextBox w_l_questionContent;
        protected LinkButton lbSearch;
        protected Literal LitQuestion;
        QuameLor.BLL.Accessories.Question questionBll = new QuameLor.BLL.Accessories.Question();
        protected void Page_Load(object sender, EventArgs e)
        {
            // All handling sits inside the non-postback branch, so on a postback Page_Load does
            // nothing and the table is rebuilt only by the button handler.
            if (!IsPostBack)
            {
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != "")
                {
                    string option = Request["Option"].Trim();
                    string id = PageRequest.GetFormString("id");
                    if (option == "del")
                    {
                        // For "del" the id must be numeric, as Convert.ToInt32 throws on other
                        // text.
                        questionBll.Delete(Convert.ToInt32(id));
                    }
                    if (option == "delAll")
                    {
                        // For "delAll" the id text is passed to DeleteAll unchanged.
                        questionBll.DeleteAll(id);
                    }
                    // The two checks are separate ifs; either way the response ends here, with
                    // nothing written.
                    Response.End();
                }
                else
                    LitQuestion.Text = GetList();
            }
        }

        public string GetList()
        {
            // Request searches query, form and cookies. QuestID must be present and numeric for
            // the conversion below to succeed.
            string questID = Request["QuestID"].ToString();
            Table objTable = new Table();
            DataByPage dbp = questionBll.GetList(Convert.ToInt32(questID));

            objTable.AddHeadCol("", "选择");
            objTable.AddHeadCol("", "问题");
            objTable.AddHeadCol("", "问题类型");
            objTable.AddHeadCol("", "常规操作");
            objTable.AddRow();
            using (SqlDataReader dr = dbp.DataReader)
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // The checkbox carries the question id for bulk selection.
                        objTable.AddCol("<input id=\"cbTm\"  type=\"checkbox\" value=" + dr["id"] + " />");
                        objTable.AddCol(Server.HtmlEncode(dr["questionContent"].ToString()));
                        objTable.AddCol(QuestionType(dr["questionType"].ToString()));
                        // Edit, delete and vote-log links all carry the question id; edit also
                        // passes questionId and the log passes questionType.
                        objTable.AddCol("<a href='question_edit.aspx?Action=edit&QuestID=" + dr["questionId"].ToString() + "&ID=" + dr["id"] + "'>修改</a>  <a href='javascript:void(0)' onclick='Del(" + dr["id"] + ")' >删除</a>  <a href='question_log.aspx?QuestType=" + dr["questionType"].ToString() + "&ID="+dr["id"]+"'>投票记录查看</a>");
                        objTable.AddRow();
                    }
                }
            }
            string htmStr = objTable.GetTable() + dbp.PageToolBar;
            dbp.Dispose();
            dbp = null;
            return htmStr;
        }

        /// <summary>
        /// Maps codes "1" to "6" to their labels; any other code, including empty, returns an empty
        /// string.
        /// </summary>
        protected string QuestionType(string TypeID)
        {
            string returnValue = "";
            switch (TypeID)
            {
                case "1":
                    returnValue = "单行文本";
                    break;
                case "2":
                    returnValue = "多行文本";
                    break;
                case "3":
                    returnValue = "单选";
                    break;
                case "4":
                    returnValue = "多选";
                    break;
                case "5":
                    returnValue = "下拉";
                    break;
                case "6":
                    returnValue = "是/否(单选框)";
                    break;
            }
            return returnValue;
        }

        protected void btnSelect_Click(object sender, EventArgs e)
        {
            LitQuestion.Text = GetList();

        }
    }
}
