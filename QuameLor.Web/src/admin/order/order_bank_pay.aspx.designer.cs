namespace QuameLor.Web.admin.order
{
    public partial class order_bank_pay
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;

        protected global::System.Web.UI.WebControls.HyperLink hlBackList;

        protected global::System.Web.UI.WebControls.Panel pnlMsg;

        protected global::System.Web.UI.WebControls.Literal ltlMsg;

        protected global::System.Web.UI.WebControls.Literal lblUserId;

        protected global::System.Web.UI.WebControls.Literal lblUserName;

        protected global::System.Web.UI.WebControls.Literal lblOrderId;

        protected global::System.Web.UI.WebControls.Literal lblMoneyCount;

        protected global::System.Web.UI.WebControls.Literal lblMoneyPayed;

        protected global::System.Web.UI.WebControls.TextBox txtRemittanceDate;

        protected global::System.Web.UI.WebControls.TextBox txtRemittanceMoney;

        protected global::System.Web.UI.WebControls.Panel txtRemittanceMoneyTip;

        protected global::System.Web.UI.WebControls.TextBox txtPresentTick;

        protected global::System.Web.UI.WebControls.Panel txtPresentTickTip;

        protected global::System.Web.UI.WebControls.DropDownList ddlBankName;

        protected global::System.Web.UI.WebControls.TextBox txtRemark;

        protected global::System.Web.UI.WebControls.Panel txtRemarkTip;

        protected global::System.Web.UI.WebControls.TextBox txtBosomNote;

        protected global::System.Web.UI.WebControls.Panel txtBosomNoteTip;

        protected global::System.Web.UI.WebControls.CheckBoxList cbxInformMode;
    }
}
