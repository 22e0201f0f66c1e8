/*
 * Edits a member style, or adds a new one, through a single form. On a first request with a
 * positive id query value, it loads that style into the fields and stores its ID in ViewState. It
 * also attaches client-side validation to the form. On save, it builds a model from the fields and
 * updates the stored record when ViewState holds an ID, otherwise it inserts a new one. The
 * outcome is reported in a message panel.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.BLL;
using QuameLor.Common.WebPage;
using WebControl = QuameLor.Common.WebPage.WebControl;
using QuameLor.Model;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;

namespace QuameLor.Web.admin.member
{
    public class member_style_edit : System.Web.UI.Page
    {
        protected LinkButton lbtnSave;
        protected HyperLink returnLink;
        protected Panel pnlMsg;
        protected Literal ltlMsg;
        protected TextBox txtName;
        protected Panel txtNameTip;
        protected TextBox txtSort;
        protected Panel txtSortTip;
        protected RadioButtonList radState;

        //合理调度
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only positive ids load a record; a missing or zero id leaves the form empty for
                // adding a new style.
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        //初始化控件参数
        private void InitWebControl()
        {
            WebControl.Validate(txtName, "输入该风格的名称", "isnull", "必填", "该项为必填项");
            WebControl.Validate(txtSort, "输入排序数字，越小越靠前", "isint", "数字", "该项必须为数字");
            // The form's submit handler returns CheckForm's result, so a false result stops the
            // browser from posting.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        //装载指定记录
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Member.MemberStyle bll = new QuameLor.BLL.Member.MemberStyle();
            QuameLor.Model.Member.MemberStyle model = bll.GetModelByID(id);
            if (model != null)
            {
                txtName.Text = model.Name;
                txtSort.Text = model.Sort.ToString();
                radState.SelectedValue = model.State.ToString();

                // This ViewState entry is the only marker of edit mode on postback; it is set only
                // when the record exists, so an unknown id saves as a new style.
                ViewState["ID"] = model.ID.ToString();
            }
        }

        //保存提交
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                QuameLor.BLL.Member.MemberStyle bll = new QuameLor.BLL.Member.MemberStyle();
                QuameLor.Model.Member.MemberStyle model = new QuameLor.Model.Member.MemberStyle();

                model.Name = txtName.Text.Trim();
                // Text such as "abc" makes Convert.ToInt32 throw, which lands in the catch below.
                model.Sort = Convert.ToInt32(txtSort.Text.Trim());
                model.State = Convert.ToInt32(radState.SelectedValue);

                //检测是添加还是修改操作
                if (ViewState["ID"] != null)
                {
                    model.ID = Convert.ToInt32(ViewState["ID"].ToString());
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
                ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
        }
    }
}
