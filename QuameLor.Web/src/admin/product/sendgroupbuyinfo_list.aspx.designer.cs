namespace QuameLor.Web.admin.product
{
    public partial class sendgroupbuyinfo_list
    {
        protected global::System.Web.UI.WebControls.Literal litInfo;
    }
}
