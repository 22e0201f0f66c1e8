namespace QuameLor.Web.admin.accessories
{
    public partial class proaskreply_list
    {
        protected global::System.Web.UI.WebControls.Literal lblList;
        protected global::System.Web.UI.WebControls.TextBox txtBody;
        protected global::System.Web.UI.WebControls.Panel txtBodyTip;
        protected global::System.Web.UI.WebControls.Button btnOk;
    }
}
