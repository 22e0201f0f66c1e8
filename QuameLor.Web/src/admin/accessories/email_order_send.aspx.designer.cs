namespace QuameLor.Web.admin.accessories
{
    public partial class email_order_send
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
