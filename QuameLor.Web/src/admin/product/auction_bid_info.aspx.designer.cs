namespace QuameLor.Web.admin.product
{
    public partial class auction_bid_info
    {
        protected global::System.Web.UI.WebControls.Label lbProductName;

        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
