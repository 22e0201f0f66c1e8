namespace QuameLor.Web.admin.accessories
{
    public partial class ReciveAddress
    {
        protected global::System.Web.UI.WebControls.TextBox w_l_userid;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
