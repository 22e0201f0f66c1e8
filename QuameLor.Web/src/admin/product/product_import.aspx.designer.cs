namespace QuameLor.Web.admin.product
{
    public partial class product_import
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile fuExcecl;
    }
}
