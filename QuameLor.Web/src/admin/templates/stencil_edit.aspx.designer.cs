namespace QuameLor.Web.admin.templates
{
    public partial class stencil_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.HyperLink returnLink;

        protected global::System.Web.UI.WebControls.Panel pnlMsg;

        protected global::System.Web.UI.WebControls.Literal ltlMsg;

        protected global::System.Web.UI.WebControls.DropDownList ddlSpecialnessTag;

        protected global::System.Web.UI.WebControls.DropDownList ddlPathTag;

        protected global::FredCK.FCKeditorV2.FCKeditor txtContent;
    }
}
