namespace QuameLor.Web.admin.accessories
{
    public partial class pro_points_list
    {
        protected global::System.Web.UI.WebControls.TextBox w_l_username;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
