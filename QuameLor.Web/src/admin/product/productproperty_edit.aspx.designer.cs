namespace QuameLor.Web.admin.product
{
    public partial class productproperty_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.HiddenField hfcid;
        protected global::System.Web.UI.WebControls.Panel txtProductClassTip;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Panel txtNameTip;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.RadioButtonList rdolstIsRequire;
        protected global::System.Web.UI.WebControls.Panel fuBrandImagesTip;
        protected global::System.Web.UI.WebControls.RadioButtonList rdolstState;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Panel txtSortTip;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trDatavalue;
        protected global::System.Web.UI.WebControls.TextBox txtDataValue;
    }
}
