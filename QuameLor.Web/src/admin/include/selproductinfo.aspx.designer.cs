namespace QuameLor.Web.admin.include
{
    public partial class selproductinfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox w_l_pro_Name;
        protected global::System.Web.UI.WebControls.Button butSearch;
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
