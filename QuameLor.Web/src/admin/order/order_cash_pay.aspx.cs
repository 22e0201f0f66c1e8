/*
 * Admin page that confirms a cash payment for an order. On first load it resolves the integer
 * OrderId in the query string to the order's string key, preselects the payment type and a default
 * remark, and shows the amount due: FanlPrice when it is nonzero, otherwise FactPrice. Saving
 * accepts only an amount exactly equal to that figure. It then stores a payment record, logs an
 * operation and marks the order paid. Order and user IDs reach the save handler through the label
 * controls filled at load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using QuameLor.Web.UI;

using QuameLor.Common.WebPage;
using QuameLor.BLL.Order;
using QuameLor.BLL.Member;
using QuameLor.Model.Admin;

using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.order
{
    /// <summary>
    /// 后台-现金支付确认
    /// </summary>
    public partial class order_cash_pay : System.Web.UI.Page
    {
        #region [ Event Handles ]
        /// <summary>
        /// load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request, so values typed before a postback are kept.
            if (!this.IsPostBack)
            {
                int orderInfoId = PageRequest.GetQueryInt("OrderId");
                this.InitWebControl();
                this.OrderInfoBind(GetOrderId(orderInfoId));
                hlBack.NavigateUrl = "order_order_info.aspx?OrderId=" + orderInfoId;
            }

        }
        /// <summary>
        /// 初始化验证控件
        /// </summary>
        private void InitWebControl()
        {
            // Unlike the bank page, the amount is checked here as a float, so decimals such as
            // 88.50 pass the client check.
            WebControl.Validate(txtGatheringMoney, "输入数字将作为收款金额", "isfloat", "必填", "该项必须为数字类型");
            WebControl.Validate(txtRemark, "输入相关的备注信息", "isnull", "必填", "该项不能为空");

            WebControl.SetDate(this.txtGatheringDate);
            txtGatheringDate.Text = DateTime.Now.ToShortDateString();


            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        /// <summary>
        /// 订单信息绑定
        /// </summary>
        protected void OrderInfoBind(string orderId)
        {

            Orders bll = new Orders();
            Model.Order.Orders model = bll.GetModel(orderId);

            if (model != null)
            {
                lblUserId.Text = HttpUtility.HtmlEncode(model.UserId);
                lblUserName.Text = HttpUtility.HtmlEncode(model.ConsigneeName);
                lblOrderId.Text = model.OrderId;

                // Only the codes 39, 40 and 41 select a radio item (index 0, 1 or 2) and a preset
                // remark. Any other code leaves the list unselected and the remark empty.
                string paymentType = model.PaymentType;

                switch (paymentType)
                {
                    case "39":
                        rdPayTyep.Items[0].Selected = true;
                        txtRemark.Text = "货到付款";
                        break;
                    case "40":
                        rdPayTyep.Items[1].Selected = true;
                        txtRemark.Text = "银行汇款";
                        break;
                    case "41":
                        rdPayTyep.Items[2].Selected = true;
                        txtRemark.Text = "邮政汇款";
                        break;
                }

                // The amount due is FanlPrice when it is nonzero, otherwise FactPrice, formatted
                // as currency in the server culture. The save handler applies the same rule.
                if (model.FanlPrice != 0)
                {
                    lblMoneyCount.Text = string.Format("{0:c2}", model.FanlPrice);
                }
                else
                {
                    lblMoneyCount.Text = string.Format("{0:c2}", model.FactPrice);
                }
                // The amount starts at 0 instead of the amount due, so the admin must type the
                // exact figure.
                this.txtGatheringMoney.Text = "0";
            }
        }

        /// <summary>
        /// 取得主键型OrderId
        /// </summary>
        /// <returns>入库的主键</returns>
        protected string GetOrderId(int id)
        {
            Orders bll = new Orders();
            Model.Order.Orders model = bll.GetModel(id);

            if (model != null)
            {
                return model.OrderId;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取已付款金额
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns>已付款金额</returns>
        protected string GetPayed(string orderId)
        {
            string payoutSum = string.Empty;
            decimal remittanceSum = 0;
            decimal paymenSum = 0;
            decimal prepaySum = 0;
            string orderFilter = "orderid='" + (orderId ?? string.Empty).Replace("'", "''") + "'";

            RemittanceInfo remittanceInfo = new RemittanceInfo();
            List<Model.Order.RemittanceInfo> remittanceInfoList = remittanceInfo.GetAll(orderFilter);
            if (remittanceInfoList.Count > 0)
            {
                foreach (Model.Order.RemittanceInfo remt in remittanceInfoList)
                {
                    remittanceSum += Convert.ToDecimal(remt.RemittanceMoney.ToString());
                }
            }

            PaymentMoney paymentMoney = new PaymentMoney();
            List<Model.Order.PaymentMoney> paymentMoneyList = paymentMoney.GetAll(orderFilter);
            if (paymentMoneyList.Count > 0)
            {
                foreach (Model.Order.PaymentMoney paym in paymentMoneyList)
                {
                    paymenSum += Convert.ToDecimal(paym.GatheringMoney.ToString());
                }
            }

            PrepayMoney prepayMoney = new PrepayMoney();
            List<Model.Order.PrepayMoney> prepayMoneyList = prepayMoney.GetAll(orderFilter);
            if (prepayMoneyList.Count > 0)
            {
                foreach (Model.Order.PrepayMoney prep in prepayMoneyList)
                {
                    prepaySum += Convert.ToDecimal(prep.PayoutMoney);
                }
            }

            payoutSum = (remittanceSum + paymenSum + prepaySum).ToString();
            return payoutSum;
        }

        /// <summary>
        /// 根据会员账户返回会员卡手机KEY
        /// </summary>
        protected int GetUidByUserId(string userId)
        {
            MemberAccount bll = new MemberAccount();
            Model.Member.MemberAccount model = bll.GetModel(userId);
            if (model != null)
            {
                return model.UID;
            }
            return 0;
        }

        #endregion Event

        /// <summary>
        /// 确认收款并保存
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {

            // The payment record is built before the try block, so an unparseable amount or date
            // throws here without showing the failure panel.
            AdminInfo adminInfo = AdministrorManager.Get();

            MemberAccount memberAccount = new MemberAccount();
            Model.Member.MemberAccount member = memberAccount.GetModel(this.lblUserId.Text);

            Model.Order.PaymentMoney paymentMoney = new Model.Order.PaymentMoney();
            PaymentMoney paymneybill = new PaymentMoney();
            paymentMoney.OrderId = this.lblOrderId.Text;
            paymentMoney.UserName = this.lblUserId.Text;
            paymentMoney.GatheringMoney = Convert.ToDecimal(this.txtGatheringMoney.Text);
            paymentMoney.GatheringDate = Convert.ToDateTime(this.txtGatheringDate.Text);
            // The selected payment type's value is stored in the PresentTicket field.
            paymentMoney.PresentTicket = this.rdPayTyep.SelectedValue;
            paymentMoney.Remark = this.txtRemark.Text;

            paymentMoney.NoteDate = DateTime.Now;
            paymentMoney.NoteName = adminInfo.AdminName;

            Orders order = new Orders();

            Model.Order.Orders orderModel = order.GetModel(this.lblOrderId.Text);

            try
            {
                // Decimal equality ignores trailing zeros. With FanlPrice 0 and FactPrice 88.5,
                // entering 88.50 passes while 88 is rejected. Earlier payments are not taken into
                // account.
                decimal money = Convert.ToDecimal(this.txtGatheringMoney.Text.Trim());

                if (orderModel.FanlPrice != 0)
                {
                    if (!money.Equals(decimal.Parse(orderModel.FanlPrice.ToString())))
                    {
                        ltlMsg.Text = "输入的金额错误！";
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                        return;
                    }
                }
                else
                {
                    if (!money.Equals(orderModel.FactPrice))
                    {
                        ltlMsg.Text = "输入的金额错误！";
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                        return;
                    }
                }

                // The payment record is saved whether or not a query-string ID is present. The
                // operation log and the status change below need an ID greater than 0.
                paymneybill.Add(paymentMoney);


                int id = PageRequest.GetQueryInt("OrderId");
                if (id > 0)
                {


                    OrdersOperation opBll = new OrdersOperation();
                    Model.Order.OrdersOperation opNodel = new Model.Order.OrdersOperation();

                    opNodel.OrdersId = paymentMoney.OrderId;
                    opNodel.OperationMerber = AdministrorManager.Get().AdminName + "(管理员)";
                    opNodel.OperationType = "已经付款";
                    opNodel.OperationTime = System.DateTime.Now;
                    // Records the client address seen by the server for this request.
                    opNodel.OperationIP = Request.UserHostAddress;

                    opBll.Add(opNodel);

                    order.Amend(id, "PaymentStatus", (int)QuameLor.Web.UI.OrdersStatusEnum.PaymentStatu.付款);

                }

                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            catch
            {
                ltlMsg.Text = "操作失败!";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
            finally
            {
                // The finally block runs on every exit, including the early returns after a failed
                // amount check.
                adminInfo = null;
                paymentMoney = null;
                paymneybill = null;
                orderModel = null;
                order = null;
                GC.Collect();
            }
        }
    }
}
