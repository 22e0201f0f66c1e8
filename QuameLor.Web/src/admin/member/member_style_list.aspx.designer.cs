namespace QuameLor.Web.admin.member
{
    public partial class member_style_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
