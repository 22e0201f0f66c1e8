namespace QuameLor.Web.admin.product
{
    public partial class product_batch_edite
    {
        protected global::System.Web.UI.WebControls.LinkButton ltbSave2;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.CheckBoxList cbxItemList;
        protected global::System.Web.UI.WebControls.Panel pnlItem0;
        protected global::System.Web.UI.WebControls.TextBox txtArea;
        protected global::System.Web.UI.WebControls.HiddenField hfid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.Panel pnlItem1;
        protected global::System.Web.UI.WebControls.DropDownList ddlProUnit;
        protected global::System.Web.UI.WebControls.Panel pnlItem2;
        protected global::System.Web.UI.WebControls.TextBox txtModel;
        protected global::System.Web.UI.WebControls.Panel pnlItem3;
        protected global::System.Web.UI.WebControls.TextBox txtKey;
        protected global::System.Web.UI.WebControls.Panel pnlItem4;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trShopPrice;
        protected global::System.Web.UI.WebControls.TextBox txtShopPrice;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trIntegral;
        protected global::System.Web.UI.WebControls.TextBox txtIntegral;
        protected global::System.Web.UI.WebControls.Panel pnlItem5;
        protected global::System.Web.UI.WebControls.TextBox txtNo;
        protected global::System.Web.UI.WebControls.Panel pnlItem6;
        protected global::System.Web.UI.WebControls.Literal lblMemberRank;
        protected global::System.Web.UI.WebControls.Panel pnlItem7;
        protected global::System.Web.UI.WebControls.TextBox txtDonateInteg;
        protected global::System.Web.UI.WebControls.Panel pnlItem8;
        protected global::System.Web.UI.WebControls.CheckBoxList chklstState;
        protected global::System.Web.UI.WebControls.Panel pnlItem9;
        protected global::System.Web.UI.WebControls.CheckBoxList chklstMarking;
        protected global::System.Web.UI.WebControls.Panel pnlItem10;
        protected global::System.Web.UI.WebControls.TextBox txtStock;
        protected global::System.Web.UI.WebControls.Panel pnlItem11;
        protected global::System.Web.UI.WebControls.TextBox txtOnClick;
        protected global::System.Web.UI.WebControls.Panel pnlItem12;
        protected global::System.Web.UI.WebControls.TextBox txtFilingTime;
        protected global::System.Web.UI.WebControls.Panel pnlItem13;
        protected global::System.Web.UI.WebControls.TextBox txtUpCount;
        protected global::System.Web.UI.WebControls.Panel pnlItem14;
        protected global::System.Web.UI.WebControls.RadioButtonList rblIsAllowComment;
        protected global::System.Web.UI.WebControls.TextBox txtOptimizationtitle;
        protected global::System.Web.UI.WebControls.TextBox txtOptimizationKey;
        protected global::System.Web.UI.WebControls.TextBox txtOptimizationDescription;
    }
}
