namespace QuameLor.Web.admin.order
{
    public partial class order_order_info
    {
        protected global::System.Web.UI.WebControls.Label lblEarnings;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.HyperLink hlModfiyOrder;
        protected global::System.Web.UI.WebControls.HyperLink hlOrderMoney;
        protected global::System.Web.UI.WebControls.HyperLink hlConfirmOrder;
        protected global::System.Web.UI.WebControls.HyperLink hlDistribution;
        protected global::System.Web.UI.WebControls.HyperLink hlConsignment;
        protected global::System.Web.UI.WebControls.HyperLink hlReturned;
        protected global::System.Web.UI.WebControls.HyperLink hlRefundment;
        protected global::System.Web.UI.WebControls.HyperLink hlSign;
        protected global::System.Web.UI.WebControls.HyperLink hlCash;
        protected global::System.Web.UI.WebControls.HyperLink hlBankPay;
        protected global::System.Web.UI.WebControls.HyperLink hlSquare;
        protected global::System.Web.UI.WebControls.HyperLink hlCancelConfirm;
        protected global::System.Web.UI.WebControls.HiddenField hidOId;
        protected global::System.Web.UI.WebControls.Label lbUserName;
        protected global::System.Web.UI.WebControls.Label lbEmail;
        protected global::System.Web.UI.WebControls.Label lbConsigneeName;
        protected global::System.Web.UI.WebControls.Label lbConsigneeModile;
        protected global::System.Web.UI.WebControls.Label lbConsigneeProvince;
        protected global::System.Web.UI.WebControls.Label lbConsigneeAddress;
        protected global::System.Web.UI.WebControls.Label lbConsigneeZip;
        protected global::System.Web.UI.WebControls.Label lbConsigneeTel;
        protected global::System.Web.UI.WebControls.Label blOrderNo;
        protected global::System.Web.UI.WebControls.Label lbSaleUserType;
        protected global::System.Web.UI.WebControls.Label lbDeliveryMode;
        protected global::System.Web.UI.WebControls.Label lbOrderDateTime;
        protected global::System.Web.UI.WebControls.Label lbInvoice;
        protected global::System.Web.UI.WebControls.Label lbSaleUserID;
        protected global::System.Web.UI.WebControls.Label lbBusinessmanID;
        protected global::System.Web.UI.WebControls.Label lbOrderStatue;
        protected global::System.Web.UI.WebControls.Label lbLogisticsStatus;
        protected global::System.Web.UI.WebControls.Label lbPayment;
        protected global::System.Web.UI.WebControls.Label lbPaymentMode;
        protected global::System.Web.UI.WebControls.Label lbOrderTotalSumPrice;
        protected global::System.Web.UI.WebControls.DropDownList drOption;
        protected global::System.Web.UI.WebControls.TextBox txtMoney;
        protected global::System.Web.UI.WebControls.Literal litMoney;
        protected global::System.Web.UI.WebControls.Button butUpMoney;
        protected global::System.Web.UI.WebControls.Label lbParvalueAndInte;
        protected global::System.Web.UI.WebControls.Label lbCarriage;
        protected global::System.Web.UI.WebControls.Label lbOrderTotalPrice;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.Panel pan;
        protected global::System.Web.UI.WebControls.HiddenField hfFromWhere;
        protected global::System.Web.UI.WebControls.Label lblSuccessTime;
        protected global::System.Web.UI.WebControls.Label lblEarningsTime;
        protected global::System.Web.UI.WebControls.Label lblRebateTime;
        protected global::System.Web.UI.WebControls.Label lblFromWhere;
        protected global::System.Web.UI.WebControls.Label lblRebateStatus;
        protected global::System.Web.UI.WebControls.Label lblRebateMoney;
        protected global::System.Web.UI.WebControls.Literal litData;
        protected global::System.Web.UI.WebControls.Literal lblMoneyList;
        protected global::System.Web.UI.WebControls.Literal lblConsignList;
        protected global::System.Web.UI.WebControls.Literal lblOrderOptionList;
    }
}
