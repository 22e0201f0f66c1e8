namespace QuameLor.Web.websource
{
    public partial class websource
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
