namespace QuameLor.Web.admin.product {
    public partial class productbrand_edit {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HyperLink returnLink;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtProductClass;
        protected global::System.Web.UI.WebControls.HiddenField hfcid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Panel txtNameTip;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Panel txtDescriptionTip;
        protected global::System.Web.UI.WebControls.FileUpload fuBrandImages;
        protected global::System.Web.UI.WebControls.Panel fuBrandImagesTip;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Panel txtSortTip;
        protected global::System.Web.UI.WebControls.RadioButtonList rdolstIsRecommend;
        protected global::System.Web.UI.WebControls.Panel Panel2;
    }
}
