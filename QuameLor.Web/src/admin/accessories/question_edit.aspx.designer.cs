namespace QuameLor.Web.admin.accessories
{
    public partial class question_edit
    {
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.WebControls.HyperLink hlback;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.Panel txtContentTip;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.HiddenField ClassID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showClassTF;
        protected global::System.Web.UI.WebControls.RadioButtonList rbPutout;
        protected global::System.Web.UI.WebControls.RadioButton rbSingleText;
        protected global::System.Web.UI.WebControls.RadioButton rbMunitText;
        protected global::System.Web.UI.WebControls.RadioButton rbSingleOption;
        protected global::System.Web.UI.WebControls.RadioButton rbMumintOption;
        protected global::System.Web.UI.WebControls.RadioButton rbSelect;
        protected global::System.Web.UI.WebControls.RadioButton rbPutoutOption;
        protected global::System.Web.UI.WebControls.TextBox txtOption;
    }
}
