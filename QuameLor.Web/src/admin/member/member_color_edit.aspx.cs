/*
 * Add-or-edit form for a member colour with a name, a colour code, a sort number and a state. On
 * first load, a query id above 0 loads that record into the controls and stores its ID in
 * ViewState; the client-side validation hooks are then attached. Clicking save builds a model from
 * the controls and calls Amend when ViewState holds an ID, or Add otherwise. Any exception during
 * the save shows one generic failure message in the message panel.
 */
using System;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.member
{
    public class member_color_edit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton lbtnSave;
        protected System.Web.UI.WebControls.HyperLink returnLink;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Panel txtNameTip;
        protected System.Web.UI.WebControls.TextBox txtColor;
        protected System.Web.UI.WebControls.HiddenField hfid;
        protected System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected System.Web.UI.WebControls.Panel txtColorTip;
        protected System.Web.UI.WebControls.TextBox txtSort;
        protected System.Web.UI.WebControls.Panel txtSortTip;
        protected System.Web.UI.WebControls.RadioButtonList radState;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        /// <summary>
        /// 初始化网页控件
        /// </summary>
        private void InitWebControl()
        {
            // Each call gives a text box its tip and its rule. The form's onsubmit returns
            // CheckForm(), which cancels the post when it returns false.
            WebControl.Validate(txtName, "输入该颜色的名称", "isnull", "必填", "该项为必填项");
            WebControl.Validate(txtColor, "输入该颜色对应的十六进制编码，如果色板没有想要的颜色，请自行查找对应的码", "isnull", "必填", "该项为必填项");
            WebControl.Validate(txtSort, "输入排序数字，越小越靠前", "isint", "数字", "该项必须为数字");
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Member.MemberColor bll = new QuameLor.BLL.Member.MemberColor();
            QuameLor.Model.Member.MemberColor model = bll.GetModelByID(id);
            // If no record matches, the fields stay blank and ViewState gets no ID, so a later
            // save adds a new record.
            if (model != null)
            {
                txtName.Text = model.Name;
                txtColor.Text = model.Color;
                txtSort.Text = model.Sort.ToString();
                radState.SelectedValue = model.State.ToString();
                // The ID kept here across postbacks is what makes the save handler amend instead
                // of add.
                this.ViewState["ID"] = model.ID.ToString();
            }
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                QuameLor.BLL.Member.MemberColor bll = new QuameLor.BLL.Member.MemberColor();
                QuameLor.Model.Member.MemberColor model = new QuameLor.Model.Member.MemberColor();
                model.Name = txtName.Text.Trim();
                model.Color = txtColor.Text.Trim();
                // A non-numeric sort throws FormatException, which the catch below turns into the
                // failure message.
                model.Sort = Convert.ToInt32(txtSort.Text.Trim());
                model.State = Convert.ToInt32(radState.SelectedValue);
                // After an Add, ViewState still has no ID, so pressing save again on the same page
                // adds a second record.
                if (this.ViewState["ID"] != null)
                {
                    model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                    bll.Amend(model);
                }
                else
                {
                    bll.Add(model);
                }
                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            catch
            {
                // Every exception lands here, including ones thrown inside Amend or Add, and all
                // of them get the same data-format message.
                ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
        }
    }
}
