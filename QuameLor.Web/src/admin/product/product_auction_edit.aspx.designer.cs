namespace QuameLor.Web.admin.product
{
    public partial class product_auction_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtAuctionName;
        protected global::System.Web.UI.WebControls.TextBox txtProductName;
        protected global::System.Web.UI.WebControls.HiddenField hfid;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.TextBox txtEndTime;
        protected global::System.Web.UI.WebControls.TextBox txtStartPrice;
        protected global::System.Web.UI.WebControls.TextBox txtAddPrice;
        protected global::System.Web.UI.WebControls.TextBox txtDeposit;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
    }
}
