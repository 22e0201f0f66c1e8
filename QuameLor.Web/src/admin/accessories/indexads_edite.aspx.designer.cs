namespace QuameLor.Web.admin.accessories
{
    public partial class indexads_edite
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Panel txtNameTip;
        protected global::System.Web.UI.WebControls.FileUpload fuPicUrl;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.TextBox txtLinkUrl;
        protected global::System.Web.UI.WebControls.Panel txtLinkUrlTip;
        protected global::System.Web.UI.WebControls.RadioButtonList rabState;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Panel txtSortTip;
    }
}
