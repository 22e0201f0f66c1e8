namespace QuameLor.Web.admin.product
{
    public partial class sendgroupbuyinfo
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.RadioButtonList rblA;
        protected global::System.Web.UI.WebControls.Label lbName;
        protected global::System.Web.UI.WebControls.Label lbTel;
        protected global::System.Web.UI.WebControls.Label lbNO;
        protected global::System.Web.UI.WebControls.Label lbTitle;
        protected global::System.Web.UI.WebControls.Label lbImages;
        protected global::System.Web.UI.WebControls.Label lbAddress;
        protected global::System.Web.UI.WebControls.Label lbStarteTime;
        protected global::System.Web.UI.WebControls.Label lbEndTime;
        protected global::System.Web.UI.WebControls.Label lbQQ;
        protected global::System.Web.UI.WebControls.Label lbDescripton;
        protected global::System.Web.UI.WebControls.Label lbContent;
    }
}
