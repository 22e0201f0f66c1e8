namespace QuameLor.Web.admin.templates
{
    public partial class stencil_list
    {
        protected global::System.Web.UI.WebControls.Label lbpath;
        protected global::System.Web.UI.WebControls.HiddenField hfpath;
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
