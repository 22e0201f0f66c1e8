namespace QuameLor.Web.admin.product
{
    public partial class productgiftpackage_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Panel txtNameTip;
        protected global::System.Web.UI.WebControls.RadioButtonList rbl_gift;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow giftprc3;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.Panel txtPriceTip;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow giftprc2;
        protected global::System.Web.UI.WebControls.TextBox txtGift;
        protected global::System.Web.UI.WebControls.Panel txtGiftTip;
        protected global::System.Web.UI.WebControls.Literal ltRelatingProduct;
        protected global::System.Web.UI.WebControls.RadioButtonList radState;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Panel txtSortTip;
        protected global::System.Web.UI.WebControls.TextBox txtNotes;
        protected global::System.Web.UI.WebControls.Panel txtNotesTip;
    }
}
