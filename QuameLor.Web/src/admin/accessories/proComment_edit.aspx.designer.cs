namespace QuameLor.Web.admin.accessories
{
    public partial class proComment_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtUserId;
        protected global::System.Web.UI.WebControls.Panel txtUserIdTip;
        protected global::System.Web.UI.WebControls.DropDownList ddlCompex;
        protected global::System.Web.UI.WebControls.DropDownList ddlOutWard;
        protected global::System.Web.UI.WebControls.DropDownList ddlCosy;
        protected global::System.Web.UI.WebControls.DropDownList ddlSize;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.Panel txtTitleTip;
        protected global::System.Web.UI.WebControls.TextBox txtBody;
        protected global::System.Web.UI.WebControls.Panel txtBodyTip;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::System.Web.UI.WebControls.Panel txtDateTip;
        protected global::System.Web.UI.WebControls.RadioButtonList rabIndex;
        protected global::System.Web.UI.WebControls.RadioButtonList rabState;
    }
}
