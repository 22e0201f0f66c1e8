namespace QuameLor.Web.admin.member
{
    public partial class member_bank_remit
    {
        protected global::System.Web.UI.WebControls.LinkButton lbSave;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.Literal lblUserId;
        protected global::System.Web.UI.WebControls.Literal lblGroupName;
        protected global::System.Web.UI.WebControls.Literal lblCapital;
        protected global::System.Web.UI.WebControls.Literal lblCoupons;
        protected global::System.Web.UI.WebControls.Literal lblPoints;
        protected global::System.Web.UI.WebControls.Literal lblPeriodOfValidity;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtMoney;
        protected global::System.Web.UI.WebControls.Panel txtMoneyTip;
        protected global::System.Web.UI.WebControls.CheckBox cbxSendCoupons;
        protected global::System.Web.UI.WebControls.TextBox txtCoupons;
        protected global::System.Web.UI.WebControls.Panel txtCouponsTip;
        protected global::System.Web.UI.WebControls.DropDownList ddlBankType;
        protected global::System.Web.UI.WebControls.DropDownList ddlState;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.TextBox txtRcord;
    }
}
