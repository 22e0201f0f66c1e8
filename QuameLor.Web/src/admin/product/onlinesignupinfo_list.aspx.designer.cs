namespace QuameLor.Web.admin.product
{
    public partial class onlinesignupinfo_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnList;

        protected global::System.Web.UI.WebControls.Literal litInfo;
    }
}
