namespace QuameLor.Web.membercenter
{
    public partial class GetPwdStep3
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
