/*
 * Shows and saves the form for one bank record. On the first GET with a positive "id", BindInfo
 * copies the stored record into the controls and keeps its add date and ID in ViewState.
 * lbSave_Click later builds a fresh model from the controls and uses that ViewState ID to choose
 * between Amend and Add. Validation hints are attached on every request, and form submission is
 * routed through the client CheckForm function.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.Model.SystemInfo;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.Admin;

namespace QuameLor.Web.admin.systeminfo
{
    public partial class bankinfo_edit : System.Web.UI.Page
    {
        protected LinkButton lbSave;
        protected Literal ltlMsg;
        protected Panel pnlMsg;
        protected TextBox txtBankName;
        protected Panel txtBankNameTip;
        protected TextBox txtSort;
        protected Panel txtSortTip;
        protected DropDownList ddlState;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request, so a postback keeps the user's edits instead of
            // reloading stored values; an id of zero or less means a new record.
            if (!IsPostBack && PageRequest.GetInt("id") > 0)
            {
                BindInfo(PageRequest.GetInt("id"));           
            }
            // This runs on every request, including postbacks, so the validation settings and the
            // onsubmit handler stay on the re-rendered controls.
            InitWebControl();

        }
        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "输入数字作为排序，值越小越靠前", "isint_1_3", "必填", "该项为必填项,必须是1_3位数字！");
            QuameLor.Common.WebPage.WebControl.Validate(txtBankName, "输入银行的名字", "isnull_2_30", "必填", "该项为必填项！");
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        protected void BindInfo(int id)
        {
           BLL.SystemInfo.BankInfo bankInfo = new BLL.SystemInfo.BankInfo();
           Model.SystemInfo.BankInfo mbankInfo = bankInfo.GetModelByID(id);
            this.txtBankName.Text = mbankInfo.BankName;
            // ViewState carries the original add date and ID across the postback, because
            // lbSave_Click builds a new model and would otherwise lose them.
            ViewState["date"] = mbankInfo.AddDate.ToString();
            ViewState["ID"] = mbankInfo.ID.ToString();
            this.txtSort.Text = mbankInfo.Sort.ToString();
            // State is nullable; when it has no value, the dropdown keeps its default selection.
            if (mbankInfo.State.HasValue)
                this.ddlState.SelectedValue = mbankInfo.State.ToString();
        }

        protected HyperLink returnLink;

        protected void lbSave_Click(object sender, EventArgs e)
        {
            BLL.SystemInfo.BankInfo bankInfo = new BLL.SystemInfo.BankInfo();
            Model.SystemInfo.BankInfo mBankInfo = new Model.SystemInfo.BankInfo();
            AdminInfo adminInfo = UI.AdministrorManager.Get();
            mBankInfo.BankName = this.txtBankName.Text;
            mBankInfo.AdminId = adminInfo.AdminName;
            // Convert.ToInt32 throws a FormatException for non-numeric text, and no server-side
            // check comes before it.
            mBankInfo.Sort = Convert.ToInt32(this.txtSort.Text.Trim());
            mBankInfo.State = Convert.ToInt32(this.ddlState.SelectedValue);
            mBankInfo.BankLogo = string.Empty;
            // Only BindInfo sets ViewState["ID"], so its presence marks an edit of a loaded record
            // and its absence marks an insert.
            if (this.ViewState["ID"] != null)
            {
                //update
                mBankInfo.AddDate = Convert.ToDateTime(this.ViewState["date"].ToString());
                mBankInfo.ID =Convert.ToInt32( this.ViewState["ID"].ToString());
                bankInfo.Amend(mBankInfo);
                
            }
            else
            {
                //insert
                mBankInfo.AddDate = DateTime.Now;
                bankInfo.Add(mBankInfo);
            }
            // The same success message is shown after either branch.
            this.ltlMsg.Text = "操作成功";
            this.pnlMsg.Visible = true;
            this.pnlMsg.CssClass = "actionOk";
            
        }

      
    }
}
