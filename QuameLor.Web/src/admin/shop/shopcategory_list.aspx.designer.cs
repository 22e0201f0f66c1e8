namespace QuameLor.Web.admin.shop
{
    public partial class shopcategory_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.TextBox w_l_name;
        protected global::System.Web.UI.WebControls.LinkButton lbtnSearch;
        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
