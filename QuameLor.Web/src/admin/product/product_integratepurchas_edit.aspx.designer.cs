namespace QuameLor.Web.admin.product
{
    public partial class product_integratepurchas_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtProductName;
        protected global::System.Web.UI.WebControls.HiddenField hfid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.Panel txtProductNameTip;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.Panel txtStartTimeTip;
        protected global::System.Web.UI.WebControls.TextBox txtEndTime;
        protected global::System.Web.UI.WebControls.Panel txtEndTimeTip;
        protected global::System.Web.UI.WebControls.TextBox txtDeposit;
        protected global::System.Web.UI.WebControls.Panel txtDepositTip;
        protected global::System.Web.UI.WebControls.TextBox txtCount;
        protected global::System.Web.UI.WebControls.Panel txtCountTip;
        protected global::System.Web.UI.WebControls.TextBox txtDonateIntegral;
        protected global::System.Web.UI.WebControls.TextBox txtsl;
        protected global::System.Web.UI.WebControls.TextBox txtjg;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
    }
}
