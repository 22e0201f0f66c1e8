namespace QuameLor.Web.admin.product
{
    public partial class sizeproperty_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.Panel txtCidTip;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Panel txtNameTip;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Panel txtSortTip;
        protected global::System.Web.UI.WebControls.RadioButtonList radState;
    }
}
