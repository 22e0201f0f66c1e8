namespace QuameLor.Web.admin.order
{
    public partial class order_cash_pay
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;

        protected global::System.Web.UI.WebControls.HyperLink hlBack;

        protected global::System.Web.UI.WebControls.Panel pnlMsg;

        protected global::System.Web.UI.WebControls.Literal ltlMsg;

        protected global::System.Web.UI.WebControls.Literal lblUserId;

        protected global::System.Web.UI.WebControls.Literal lblUserName;

        protected global::System.Web.UI.WebControls.Literal lblOrderId;

        protected global::System.Web.UI.WebControls.RadioButtonList rdPayTyep;

        protected global::System.Web.UI.WebControls.Literal lblMoneyCount;

        protected global::System.Web.UI.WebControls.TextBox txtGatheringDate;

        protected global::System.Web.UI.WebControls.TextBox txtGatheringMoney;

        protected global::System.Web.UI.WebControls.Panel txtGatheringMoneyTip;

        protected global::System.Web.UI.WebControls.TextBox txtRemark;

        protected global::System.Web.UI.WebControls.Panel txtRemarkTip;
    }
}
