/*
 * Adds or edits a survey question. Validation is attached on every request. On the first request,
 * Page_Load stores the Action and id request values in ViewState and, when an id is given, fills
 * the form through InitModel. The type is one of six radio buttons numbered 1 to 6. For types 3, 4
 * and 5, the options live in QuestionDiscription as '|'-separated entries whose text comes before
 * a comma. Save builds a new model from the form and the QuestID request value, then calls Add or
 * Update according to the Action kept in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Accessories;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.Accessories;
using QuameLor.Model.SystemInfo;
using QuameLor.Common.WebPage;
using Question = QuameLor.BLL.Accessories.Question;
using Provinces = QuameLor.BLL.SystemInfo.Provinces;
using WebControl = QuameLor.Common.WebPage.WebControl;
namespace QuameLor.Web.admin.accessories
{
    public partial class question_edit : System.Web.UI.Page
    {
        protected string LineOption = "none";
        private Question questionBll = new Question();



        protected void Page_Load(object sender, EventArgs e)
        {
            InitWebControl();
            if (!IsPostBack)
            {
                // Save reads both Action and id back from ViewState on postback, so the first
                // request must carry an Action for a later save to add or update anything.
                if (Request["Action"] != null)
                {
                    string strAction = Request["Action"].ToString();
                    this.ViewState["Action"] = strAction;

                    if (Request["id"] != null)
                    {
                        // Request["id"] and Request["ID"] find the same value because ASP.NET
                        // request lookups ignore case.
                        string id = Request["ID"].ToString();
                        this.ViewState["id"] = id;
                        InitModel(Convert.ToInt32(id));

                    }

                }
            

            }

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        ///绑定客户端验证
        private void InitWebControl()
        {
            WebControl.Validate(txtContent, "请输入问题的内容", "isnull", "必填", "该项为必填项");
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        /// <summary>
        /// Converts a province id string to its CityName through Provinces.GetModel. It returns an
        /// empty string when no record comes back, and Convert.ToInt32 throws on non-numeric text.
        /// </summary>
        protected string AreaName(string id)
        {
            string str = "";
            Provinces provincesBill = new Provinces();

            Model.SystemInfo.Provinces provincesModel = provincesBill.GetModel(Convert.ToInt32(id));
            if (provincesModel != null)
            {
                str = provincesModel.CityName;
            }
            return str;
        }
        protected void InitModel(int id)
        {
            QuameLor.Model.Accessories.Question qModel = questionBll.GetModelById(id);
            txtContent.Text = qModel.QuestionContent;
            // An empty QuestionArea skips the lookup. The raw id goes into the hidden ClassID
            // field so that Save can store it again.
            txtAddress.Text = ((qModel.QuestionArea != string.Empty) ? AreaName(qModel.QuestionArea) : string.Empty);
            this.ClassID.Value = qModel.QuestionArea;

            rbPutout.SelectedValue = qModel.Necessarily.ToString();
            rbSingleText.Checked = (qModel.QuestionType.ToString() == "1");
            rbMunitText.Checked = (qModel.QuestionType.ToString() == "2");
            rbSingleOption.Checked = (qModel.QuestionType.ToString() == "3");
            rbMumintOption.Checked = (qModel.QuestionType.ToString() == "4");
            rbSelect.Checked = (qModel.QuestionType.ToString() == "5");
            rbPutoutOption.Checked = (qModel.QuestionType.ToString() == "6");
            // Only the option text is shown for editing. For example, a stored value of "Red,0|
            // Blue,0" splits into "Red,0" and " Blue,0", each entry is cut at its first comma, and
            // the box shows "Red| Blue".
            if (qModel.QuestionType.ToString() == "3" || qModel.QuestionType.ToString() == "4" || qModel.QuestionType.ToString() == "5")
            {
                Question QuestBI = new Question();
                string questionOption = QuestBI.GetModelById(id).QuestionDiscription;
                string[] strOption = questionOption.Split('|');
                string strTemp = "";
                foreach (string s in strOption)
                {
                    string strPrint = s.Split(',')[0].ToString();
                    if (strTemp == "")
                    {
                        strTemp = strPrint;
                    }
                    else
                    {
                        strTemp = strTemp + "|" + strPrint;
                    }
                }
                txtOption.Text = strTemp;
            }


        }
        protected void Save()
        {

            // The request must carry a numeric QuestID: ToString fails when it is absent, and
            // Convert.ToInt32 below fails on non-numeric text.
            string qId = Request["QuestID"].ToString();
            this.ViewState["questId"] = qId;
            QuameLor.Model.Accessories.Question qmodel = new QuameLor.Model.Accessories.Question();

            qmodel.QuestionId = Convert.ToInt32(qId);
            qmodel.QuestionContent = txtContent.Text.Trim().ToString();

            // Starts as "0" and each checked button overwrites it, so the last checked one in this
            // order wins, and with none checked the type is stored as 0.
            string txtquestType = "0";

            if (rbSingleText.Checked)
                txtquestType = "1";
            if (rbMunitText.Checked)
                txtquestType = "2";
            if (rbSingleOption.Checked)
                txtquestType = "3";
            if (rbMumintOption.Checked)
                txtquestType = "4";
            if (rbSelect.Checked)
                txtquestType = "5";
            if (rbPutoutOption.Checked)
                txtquestType = "6";

            qmodel.QuestionType = Convert.ToInt32(txtquestType);

            if (txtquestType == "3" || txtquestType == "4" || txtquestType == "5")
            {
                // With an empty option box, QuestionDiscription is left unset on the new model.
                if (txtOption.Text != string.Empty)
                {
                    string sOption = txtOption.Text.Trim();
                    string[] strOption = sOption.Split('|');
                    string strTemp = "";
                    foreach (string s in strOption)
                    {
                        // Each option gets a leading space and a count of 0, and anything typed
                        // after a comma is dropped; for example, "Red|Blue" becomes " Red,0|
                        // Blue,0".
                        string strPrint = " " + s.Split(',')[0].ToString() + ",0";
                        if (strTemp == "")
                        {
                            strTemp = strPrint;
                        }
                        else
                        {
                            strTemp = strTemp + "|" + strPrint;
                        }
                    }
                    qmodel.QuestionDiscription = strTemp;
                }
            }

            if (txtquestType == "6")
            {
                // Type 6 always gets the fixed two-entry yes/no list, each with a count of 0,
                // whatever is in the option box.
                qmodel.QuestionDiscription = "是,0|否,0";
            }

            string result = "0";

            qmodel.Necessarily = Convert.ToInt32(rbPutout.SelectedValue);
            // Both dates are set to the current time on every save, so an edit replaces whatever
            // dates were stored.
            qmodel.InvestigateStateDate = DateTime.Now;
            qmodel.InvestigateEndDate = DateTime.Now;
            qmodel.Result = result;
            qmodel.QuestionArea = (this.ClassID.Value != string.Empty) ? this.ClassID.Value.ToString() : "";
            // The comparison is case-sensitive: only "Add" and "edit" match, and any other Action
            // saves nothing and shows no message.
            if (this.ViewState["Action"].ToString() == "Add")
            {
                questionBll.Add(qmodel);
                this.ltlMsg.Text = "操作成功，已保存该信息";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
            }
            else if (this.ViewState["Action"].ToString() == "edit")
            {
                // The row to update is the id kept from the first request, which is separate from
                // the QuestID value.
                qmodel.Id = Convert.ToInt32(this.ViewState["id"]);
                questionBll.Update(qmodel);
                this.ltlMsg.Text = "操作成功，已修改该信息";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
            }
        }
    }
}
