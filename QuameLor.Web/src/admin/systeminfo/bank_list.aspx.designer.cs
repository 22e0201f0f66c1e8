namespace QuameLor.Web.admin.systeminfo
{
    public partial class bank_list
    {
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.TextBox w_l_bank_bankac;
        protected global::System.Web.UI.WebControls.DropDownList w_l_bank_putouttypeid;
        protected global::System.Web.UI.WebControls.TextBox w_l_bank_putoutname;
        protected global::System.Web.UI.WebControls.LinkButton btnOk;
        protected global::System.Web.UI.WebControls.Literal litBank;
    }
}
