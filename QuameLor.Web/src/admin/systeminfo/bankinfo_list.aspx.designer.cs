namespace QuameLor.Web.admin.systeminfo
{
    public partial class bankinfo_list
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSearch;
        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
