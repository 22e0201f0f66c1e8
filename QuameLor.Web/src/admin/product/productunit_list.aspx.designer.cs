namespace QuameLor.Web.admin.product {
    public partial class productunit_list {
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
