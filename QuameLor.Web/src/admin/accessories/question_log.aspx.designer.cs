namespace QuameLor.Web.admin.accessories
{
    public partial class question_log
    {
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Label lblLog;
    }
}
