namespace QuameLor.Web.admin.member
{
    public partial class magazine_record_view
    {
        protected global::System.Web.UI.WebControls.Literal lblReciveName;
        protected global::System.Web.UI.WebControls.Literal lblZip;
        protected global::System.Web.UI.WebControls.Literal lblProvice;
        protected global::System.Web.UI.WebControls.Literal lblAddress;
        protected global::System.Web.UI.WebControls.Literal lblPhone;
        protected global::System.Web.UI.WebControls.Literal lblMobile;
        protected global::System.Web.UI.WebControls.Literal lblCreateDate;
        protected global::System.Web.UI.WebControls.Literal lblState;
    }
}
