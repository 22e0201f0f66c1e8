namespace QuameLor.Web.admin.product
{
    public partial class productclassnav
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Panel pnlMsg;

        protected global::System.Web.UI.WebControls.Literal ltlMsg;

        protected global::System.Web.UI.WebControls.TextBox txtProductClass;

        protected global::System.Web.UI.WebControls.HiddenField hfcid;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;

        protected global::System.Web.UI.WebControls.Panel txtProductClassTip;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.TextBox txtSort;

        protected global::System.Web.UI.WebControls.Panel txtSortTip;

        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
