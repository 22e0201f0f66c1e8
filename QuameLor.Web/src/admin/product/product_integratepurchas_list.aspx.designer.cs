namespace QuameLor.Web.admin.product
{
    public partial class product_integratepurchas_list
    {
        protected global::System.Web.UI.WebControls.TextBox w_l_productName;

        protected global::System.Web.UI.WebControls.TextBox w_g_startime;

        protected global::System.Web.UI.WebControls.TextBox w_e_endtime;

        protected global::System.Web.UI.WebControls.LinkButton hlSearch;

        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
