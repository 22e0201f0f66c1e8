namespace QuameLor.Web.admin.systeminfo
{
    public partial class mouldtype_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Panel pnlMsg;

        protected global::System.Web.UI.WebControls.Literal ltlMsg;

        protected global::System.Web.UI.WebControls.HiddenField txtId;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.Panel txtNameTip;

        protected global::System.Web.UI.WebControls.TextBox txtDescription;

        protected global::System.Web.UI.WebControls.Panel txtDescriptionTip;
    }
}
