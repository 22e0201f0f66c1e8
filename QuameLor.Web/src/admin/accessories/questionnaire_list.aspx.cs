/*
 * Builds the admin table of questionnaires as HTML and puts it into the litQuest literal on the
 * first request. GetList gets every questionnaire from the business layer as a paged result. It
 * writes one header row and then one row per record, and appends the pager markup after the table.
 * The paged result is disposed only after its reader has been closed by the using block.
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
using Table = QuameLor.Common.WebPage.Table;


namespace QuameLor.Web.admin.accessories
{
    public class questionnaire_list : System.Web.UI.Page
    {
        protected Literal litQuest;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the rebuild, so the query runs only on the first request.
            if (!IsPostBack)
            {
                litQuest.Text = GetList();

            }
        }

        public string GetList()
        {
            Table trock = new Table();
            QuameLor.BLL.Accessories.Questionnaire bll = new QuameLor.BLL.Accessories.Questionnaire();
            QuameLor.Common.DataBase.DataByPage modelList = bll.GetAllList();
            // Five header columns are added first; the AddRow after them closes the header, and
            // every record below follows the same order of columns and then AddRow.
            trock.AddHeadCol("", "选择");
            trock.AddHeadCol("", "问卷名称");
            trock.AddHeadCol("", "结束时间");
            trock.AddHeadCol("", "问卷状态");
            trock.AddHeadCol("", "题目操作");


            trock.AddRow();
            using (SqlDataReader dataReader = modelList.DataReader)
            {

                // A null reader leaves only the header row, and the pager markup is still
                // appended.
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        // Each checkbox carries the record's quest_id as its value.
                        trock.AddCol("<input id=\"cbTm\"  type=\"checkbox\" value=" + dataReader["quest_id"] + " />");                 
                        trock.AddCol(dataReader["quest_name"].ToString());
                        trock.AddCol(dataReader["quest_endtime"].ToString());
                        // A quest_appearance of "0" shows the first status label; any other value,
                        // including an empty one, shows the second.
                        trock.AddCol(dataReader["quest_appearance"].ToString()=="0"?"未启用":"已启用");
                        // Both links pass quest_id as QuestID: the first opens question_edit.aspx
                        // with Action=Add, the second opens question_list.aspx for that
                        // questionnaire.
                        trock.AddCol("<a href='question_edit.aspx?Action=Add&QuestID=" + dataReader["quest_id"] + "'>添加</a>  "
                            + "<a href='question_list.aspx?QuestID=" + dataReader["quest_id"] + "'>问题列表</a>");
                   
                        trock.AddRow();
                    }
            }
            string str = trock.GetTable() + modelList.PageToolBar;
            // Called after the using block has already closed the reader, so only the paged result
            // itself is released here.
            modelList.Dispose();
            modelList = null;
            return str;
        }
    }
}
