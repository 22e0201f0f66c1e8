namespace QuameLor.Web.admin.systeminfo
{
    public partial class mouldtype_list
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
