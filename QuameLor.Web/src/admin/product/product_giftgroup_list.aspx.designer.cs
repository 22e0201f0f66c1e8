namespace QuameLor.Web.admin.product
{
    public partial class product_giftgroup_list
    {
        protected global::System.Web.UI.WebControls.Literal lblList;
    }
}
