namespace QuameLor.Web.membercenter
{
    public partial class UserLoginOut
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
