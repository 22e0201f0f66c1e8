/*
 * Admin page that records a bank remittance for the member whose numeric id comes from the "uid"
 * query value. The first request sets up the input checks, shows the member's account figures and
 * remaining validity days, and fills the bank list. Saving adds the amount to the member's Capital
 * and stores a remittance record. If the coupon box is ticked, it also adds to Coupons and writes
 * a coupon note. The date is parsed before any balance is changed, so a bad date stops the save
 * with nothing written.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.BLL.Member;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.BLL.SystemInfo;

namespace QuameLor.Web.admin.member
{
    public partial class member_bank_remit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request; rebinding on postback would reset the inputs
            // and the bank list selection that the save handler reads.
            if (!IsPostBack)
            {
                InitWebControl();
                MemberBind();
                BankBind();
            }
        }

        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(txtCoupons, "输入数字将作为点卷金额，默认为0", "isint", "必填", "该项必须为数字类型");
            QuameLor.Common.WebPage.WebControl.Validate(txtMoney, "输入数字将作为汇款的金额", "isint", "必填", "该项必须为数字类型");
            QuameLor.Common.WebPage.WebControl.SetDate(txtEndDate);
            txtEndDate.Text = DateTime.Now.ToShortDateString();
            // The form posts only when the client-side CheckForm returns true.
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        protected void MemberBind()
        {
            int userId = PageRequest.GetQueryInt("uid");
            string days = "0";
            MemberAccount bll = new MemberAccount();
            QuameLor.Model.Member.MemberAccount model = bll.GetModel(userId);
            lblUserId.Text = HttpUtility.HtmlEncode(model.UserId);
            lblGroupName.Text = GetGroupName(Convert.ToInt32(model.UserGroup));
            lblCapital.Text = model.Capital.ToString();
            lblCoupons.Text = model.Coupons.ToString();
            lblPoints.Text = model.Points.ToString();
            // A validity date that is past or equal to now leaves the shown day count at "0".
            if (Convert.ToDateTime(model.PeriodOfValidity) > DateTime.Now)
            {
                TimeSpan firstTime = new TimeSpan(Convert.ToDateTime(model.PeriodOfValidity).Ticks);
                TimeSpan secondTime = new TimeSpan(DateTime.Now.Ticks);
                // Duration is always positive here because the validity date is later than now.
                // Days truncates partial days, so 10 days 5 hours ahead shows 10.
                TimeSpan subTime = firstTime.Subtract(secondTime).Duration();
                days = subTime.Days.ToString();
            }
            lblPeriodOfValidity.Text = days;
        }

        protected string GetGroupName(int groupId)
        {
            MemberRank bll = new MemberRank();
            QuameLor.Model.Member.MemberRank model = bll.GetModel(groupId);
            if (model != null)
            {
                return model.Name;
            }
            else
            {
                // This fixed text is shown in place of a group name when no rank has this id.
                return "无该用户组";
            }
        }

        protected void BankBind()
        { 
            //银行列表
            BankInfo bbll = new BankInfo();
            // Each bank's ID becomes the list value and its BankName the text; the save stores the
            // text, not the ID.
            List<QuameLor.Model.SystemInfo.BankInfo> li = bbll.GetAll();
            ddlBankType.DataSource = li;
            ddlBankType.DataTextField = "BankName";
            ddlBankType.DataValueField = "ID";
            ddlBankType.DataBind();
        }

        protected string GetUserID(int uid)
        {
            MemberAccount bll = new MemberAccount();
            QuameLor.Model.Member.MemberAccount model = bll.GetModel(uid);
            if (model != null)
            {
                return model.UserId;
            }
            else
            {
                // This fixed text is returned as the user name when no account matches the id.
                return "无该用户";
            }
        }

        protected void lbSave_Click(object sender, EventArgs e)
        {
            int userId = PageRequest.GetQueryInt("uid");
            QuameLor.Model.Admin.AdminInfo manager = AdministrorManager.Get();

            QuameLor.Model.Member.UserinAndExp model = new QuameLor.Model.Member.UserinAndExp();
            UserinAndExp bll = new UserinAndExp();
            MemberAccount MAbll = new MemberAccount();

            model.UID = userId;
            try
            {
                model.AdsumMoneyDate = Convert.ToDateTime(txtEndDate.Text);
            }
            catch
            {
                // A date that Convert.ToDateTime cannot parse ends the save here, before any
                // balance or record is written.
                ltlMsg.Text="请输入正确的时间格式，最好通过选择器选择日期" ;
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
                return;
            }
            
            // A non-numeric amount throws here, before Capital is changed.
            model.AdsumMoney = Convert.ToDecimal(txtMoney.Text.Trim());
            // Capital is re-read from the account and the amount added, so 500 plus a typed 200
            // stores 700.
            MAbll.Amend(userId,"Capital", Convert.ToDecimal(MAbll.GetModel(userId).Capital) + Convert.ToDecimal(txtMoney.Text));
            model.RemitMode = 1;
            model.RemitBank = ddlBankType.SelectedItem.Text;
            model.Remark = txtRemark.Text.Trim();
            model.FormMode = "";
            model.BosomNote = txtRcord.Text.Trim();
            model.NoteDate = DateTime.Now;
            model.NoteName = manager.AdminName;
            model.InComeandExpState = 0;
            model.State = Convert.ToInt32(ddlState.SelectedValue);
            model.UserId = GetUserID(userId);
            if (cbxSendCoupons.Checked)
            {
                // Coupons follow the same read-add-store pattern as Capital, using the coupon text
                // box.
                MAbll.Amend(userId, "Coupons", Convert.ToDecimal(MAbll.GetModel(userId).Coupons) + Convert.ToDecimal(txtCoupons.Text));
                //添加点卷收支记录
                QuameLor.Model.Member.UserInfoNote UIMmodel = new QuameLor.Model.Member.UserInfoNote();
                QuameLor.BLL.Member.UserInfoNote UIMbll = new QuameLor.BLL.Member.UserInfoNote();
                UIMmodel.UserID = userId;
                UIMmodel.TicketCount = Convert.ToDecimal(txtCoupons.Text);
                UIMmodel.Causation = txtRemark.Text;
                UIMmodel.BosomNote = txtRcord.Text;
                // Round-tripping through the short date string drops the time, leaving midnight of
                // today.
                UIMmodel.NoteDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                UIMmodel.NoteName = manager.AdminName;
                UIMmodel.NoteType = 0;
                UIMmodel.BuckleOrAdd = 0;
                UIMmodel.Username = GetUserID(userId);
                UIMbll.Add(UIMmodel);
            }
            // Unticked coupons are stored as 0 so the remittance record never carries an unused
            // coupon amount.
            model.PresentCoupons = cbxSendCoupons.Checked ? Convert.ToDecimal(txtCoupons.Text.Trim()) : 0;
            // The remittance record is added only after the balance updates above have run.
            bll.Add(model);
            ltlMsg.Text = "操作成功！";
            pnlMsg.Visible = true;
            pnlMsg.CssClass = "actionOk";
        }
    }
}
