namespace QuameLor.Web.admin.product
{
    public partial class product_giftgroup_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtNameCid;
        protected global::System.Web.UI.WebControls.HiddenField hfid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.Button ButInsert;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trgift;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Button ButDelete;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Panel txtNameTip;
        protected global::System.Web.UI.WebControls.RadioButtonList radState;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Panel txtSortTip;
    }
}
