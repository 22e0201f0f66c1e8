namespace QuameLor.Web.admin.accessories
{
    public partial class indexads_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnLink;

        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
