namespace QuameLor.Web.admin.order
{
    public partial class order_consignment
    {
        protected global::System.Web.UI.WebControls.HyperLink hlBack;

        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;

        protected global::System.Web.UI.WebControls.Literal lblOrderId;

        protected global::System.Web.UI.WebControls.Literal lblUserId;

        protected global::System.Web.UI.WebControls.Literal lblUserName;

        protected global::System.Web.UI.WebControls.Literal lblAddress;

        protected global::System.Web.UI.WebControls.Literal lblLogisticsStatus;
    }
}
