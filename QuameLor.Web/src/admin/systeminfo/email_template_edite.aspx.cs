/*
 * Admin form for adding or editing an email template, including its rich-text body. On the first
 * request, a positive query-string id makes BandInfo fill name, state, remark and body, and keep
 * the record's ID and Path in ViewState. InitWebControl registers required-field hints for name
 * and remark and the submit check. Save reads the form and calls Amend when a ViewState ID exists,
 * otherwise Add, then shows a success message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.BLL.SystemInfo;

namespace QuameLor.Web.admin.systeminfo
{
    public class email_template_edite : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton lbtnSave;
        protected System.Web.UI.WebControls.HyperLink LinkButton2;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Panel txtNameTip;
        protected System.Web.UI.WebControls.TextBox txtRemark;
        protected System.Web.UI.WebControls.Panel txtRemarkTip;
        protected System.Web.UI.WebControls.RadioButtonList radState;
        protected FredCK.FCKeditorV2.FCKeditor txtEmailContent;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first load; on postback the controls keep what the user
            // typed.
            if (!IsPostBack)
            {
                if (PageRequest.GetInt("id") > 0)
                {
                    this.BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        #region 初始化表单元素
        private void InitWebControl()
        {
            WebControl.Validate(this.txtName, "输入该邮件模板的名称", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtRemark, "输入该邮件模板的备注信息", "isnull", "必填", "该项为必填项");
            // The browser runs CheckForm before posting, and a false return cancels the save.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        #region 保存并生成页面


        /// <summary>
        /// 按扭保存
        /// </summary>
        protected void Save()
        {
            EmailTemplate bll = new EmailTemplate();
            QuameLor.Model.SystemInfo.EmailTemplate model = new QuameLor.Model.SystemInfo.EmailTemplate();

            model.Name = this.txtName.Text.Trim();
            model.Remark = this.txtRemark.Text;
            // The editor's Value carries the body as the HTML the editor produced.
            model.EmailContent = this.txtEmailContent.Value;
            // Path starts empty, which a new template keeps; edit mode replaces it with the stored
            // Path below.
            model.Path = string.Empty;
            // An empty radio selection makes Convert.ToInt32 throw, so a state must be chosen.
            model.State = Convert.ToInt32(this.radState.SelectedValue);

            // Only BandInfo sets ViewState["ID"], so this branch is taken only after an edit-mode
            // load on this page.
            if (this.ViewState["ID"] != null) //修改模式，执行修改操作
            {
                model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                // Path has no form field, so it is restored from ViewState to keep the stored
                // value on Amend.
                model.Path = this.ViewState["Path"].ToString();
                bll.Amend(model);
                this.ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";

            }
            else//添加模式，执行添加操作
            {
                bll.Add(model);
                this.ltlMsg.Text = "操作成功，已添加该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }


        }
        #endregion


        #region 根据传入的ID绑定信息
        protected void BandInfo(int id)
        {
            EmailTemplate bll = new EmailTemplate();
            QuameLor.Model.SystemInfo.EmailTemplate model = bll.GetModelByID(id);

            txtName.Text = model.Name;
            // State is converted to a string to match radState's item values; a value with no
            // matching item is rejected by the list.
            radState.SelectedValue = model.State.ToString();
            txtRemark.Text = model.Remark;
            this.ViewState["ID"] = model.ID.ToString();
            // Path is kept in ViewState only so Save can carry it back unchanged.
            this.ViewState["Path"] = model.Path.ToString();
            this.txtEmailContent.Value = model.EmailContent;

        }
        #endregion
        #endregion
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
    }
}
