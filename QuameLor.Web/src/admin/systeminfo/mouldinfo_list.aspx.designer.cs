namespace QuameLor.Web.admin.systeminfo
{
    public partial class mouldinfo_list
    {
        protected global::System.Web.UI.WebControls.DropDownList w_d_MouldType;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
