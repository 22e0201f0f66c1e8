namespace QuameLor.Web.admin.order
{
    public partial class order_order_list
    {
        protected global::System.Web.UI.WebControls.Literal script;
        protected global::System.Web.UI.WebControls.Panel PanelTel;
        protected global::System.Web.UI.WebControls.TextBox w_l_OrderId;
        protected global::System.Web.UI.WebControls.TextBox w_l_UserId;
        protected global::System.Web.UI.WebControls.TextBox w_l_ConsigneeName;
        protected global::System.Web.UI.WebControls.DropDownList w_d_OrderType;
        protected global::System.Web.UI.WebControls.LinkButton linkBtnTel;
        protected global::System.Web.UI.WebControls.DropDownList w_d_OrderStatus;
        protected global::System.Web.UI.WebControls.DropDownList w_d_PaymentStatus;
        protected global::System.Web.UI.WebControls.DropDownList w_d_OgisticsStatus;
        protected global::System.Web.UI.WebControls.LinkButton btnOk;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlView;
    }
}
