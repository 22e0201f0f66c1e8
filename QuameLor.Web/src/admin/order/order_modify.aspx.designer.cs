namespace QuameLor.Web.admin.order
{
    public partial class order_modify
    {
        protected global::System.Web.UI.WebControls.LinkButton lbtnSave;
        protected global::System.Web.UI.WebControls.Literal litback;
        protected global::System.Web.UI.WebControls.Panel pnlMsg;
        protected global::System.Web.UI.WebControls.Literal ltlMsg;
        protected global::System.Web.UI.WebControls.Literal lblScript;
        protected global::System.Web.UI.WebControls.Label lbUserName;
        protected global::System.Web.UI.WebControls.Label lbEmail;
        protected global::System.Web.UI.WebControls.TextBox txtConsigneeName;
        protected global::System.Web.UI.WebControls.TextBox txtConsigneeModile;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.WebControls.DropDownList ddlCity;
        protected global::System.Web.UI.WebControls.DropDownList ddlBorough;
        protected global::System.Web.UI.WebControls.TextBox txtConsigneeAddress;
        protected global::System.Web.UI.WebControls.TextBox txtConsigneeZip;
        protected global::System.Web.UI.WebControls.TextBox txtConsigneeTel;
        protected global::System.Web.UI.WebControls.Label blOrderNo;
        protected global::System.Web.UI.WebControls.Label lbSaleUserType;
        protected global::System.Web.UI.WebControls.DropDownList drSaleUserType;
        protected global::System.Web.UI.WebControls.Label lbDeliver;
        protected global::System.Web.UI.WebControls.DropDownList ddlDeliver;
        protected global::System.Web.UI.WebControls.Label lbOrderDateTime;
        protected global::System.Web.UI.WebControls.RadioButtonList rdInvoice;
        protected global::System.Web.UI.WebControls.TextBox txtSaleUserID;
        protected global::System.Web.UI.WebControls.TextBox txtBusinessmanID;
        protected global::System.Web.UI.WebControls.Label lbOrderStatue;
        protected global::System.Web.UI.WebControls.Label lbLogisticsStatus;
        protected global::System.Web.UI.WebControls.Label lbPayment;
        protected global::System.Web.UI.WebControls.DropDownList ddlPayMent;
        protected global::System.Web.UI.WebControls.Label lbOrderTotalSumPrice;
        protected global::System.Web.UI.WebControls.Literal litMoney;
        protected global::System.Web.UI.WebControls.Label lbParvalueAndInte;
        protected global::System.Web.UI.WebControls.Label lbCarriage;
        protected global::System.Web.UI.WebControls.Label lbOrderTotalPrice;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.Literal litData;
        protected global::System.Web.UI.WebControls.Literal lblMoneyList;
        protected global::System.Web.UI.WebControls.Literal lblConsignList;
        protected global::System.Web.UI.WebControls.Literal lblTransList;
    }
}
