namespace QuameLor.Web.admin.accessories
{
    public partial class pro_index_album_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnLink;

        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
