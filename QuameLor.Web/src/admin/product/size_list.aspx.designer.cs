namespace QuameLor.Web.admin.product
{
    public partial class size_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnLink;

        protected global::System.Web.UI.WebControls.TextBox w_l_name;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
