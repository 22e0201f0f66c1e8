/*
 * Admin page that records a bank remittance against an order. On first load it turns the integer
 * OrderId in the query string into the order's string key, fills the bank list, and shows the
 * order total, the amount already paid and the remaining balance. Saving rejects an amount that
 * would push payments past the order's FactPrice. It then writes a remittance record, an income
 * record and any ticket bonus, marks the order paid once the total is reached, and sends the
 * chosen notifications. The order and user IDs reach the save handler only through the label
 * controls filled at load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Net.Mail;
using System.Text;

using QuameLor.Web.UI;

using QuameLor.Common.WebPage;
using QuameLor.BLL.Order;
using QuameLor.BLL.Member;
using QuameLor.Model.Admin;
using QuameLor.BLL.SystemInfo;

using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.order
{
    /// <summary>
    /// 后台-银行支付确认
    /// </summary>
    public partial class order_bank_pay : System.Web.UI.Page
    {
        #region [ Event Handles ]
        /// <summary>
        /// load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first GET, so on postback the values the admin typed and
            // the label texts kept in view state are not overwritten.
            if (!this.IsPostBack)
            {
                int orderInfoId = PageRequest.GetQueryInt("OrderId");
                this.InitWebControl();
                this.BankBind();
                // When no order matches the query ID, GetOrderId yields an empty string; if the
                // lookup by that key returns null, the labels stay empty.
                this.OrderInfoBind(GetOrderId(orderInfoId));
                // The back link uses the raw integer ID from the query string, not the string
                // order key.
                hlBackList.NavigateUrl = "order_order_info.aspx?OrderId=" + orderInfoId;
            }

        }
        /// <summary>
        /// 初始化验证控件
        /// </summary>
        private void InitWebControl()
        {
            // These register client-side checks that run through the form's CheckForm() hook; the
            // server-side conversions in lbtnSave_Click do not repeat them.
            WebControl.Validate(txtRemittanceMoney, "输入数字将作为汇款金额", "isint", "必填", "该项必须为数字类型");
            WebControl.Validate(txtPresentTick, "输入数字将作为赠送点券的点数", "isint", "必填", "该项必须为数字类型");
            WebControl.Validate(txtRemark, "输入相关的备注信息", "isnull", "必填", "该项不能为空");
            WebControl.Validate(txtBosomNote, "输入内部信息", "isnull", "必填", "该项不能为空");

            WebControl.SetDate(this.txtRemittanceDate);
            // Defaults the remittance date to today in the server culture's short date format,
            // which Convert.ToDateTime later parses back.
            txtRemittanceDate.Text = DateTime.Now.ToShortDateString();


            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        /// <summary>
        /// 银行绑定
        /// </summary>
        protected void BankBind()
        {
            BankInfo bk = new BankInfo();
            List<Model.SystemInfo.BankInfo> bankEntity = bk.GetAll();
            this.ddlBankName.DataSource = bankEntity;
            this.ddlBankName.DataTextField = "BankName";
            // The value field is the bank's ID, which lbtnSave_Click parses as an int for
            // RemintanceBank.
            this.ddlBankName.DataValueField = "ID";
            this.ddlBankName.DataBind();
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
                // lblUserId holds the HTML-encoded user ID, and lbtnSave_Click reads this encoded
                // text back as the user name and account lookup key.
                lblUserId.Text = HttpUtility.HtmlEncode(model.UserId);
                lblUserName.Text = HttpUtility.HtmlEncode(model.ConsigneeName);
                lblOrderId.Text = model.OrderId;
                // Shows the sum from GetPayed, and the next lines parse it back. For example,
                // FactPrice 100 with 60 already paid shows 100.0000 as the total and proposes 40
                // as the remittance.
                lblMoneyPayed.Text = GetPayed(model.OrderId);
                this.lblMoneyCount.Text = Convert.ToDouble(model.FactPrice).ToString("f4");
                this.txtRemittanceMoney.Text = (model.FactPrice - Convert.ToDecimal(lblMoneyPayed.Text)).ToString();
                txtRemark.Text = model.Remark;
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
            // Single quotes in the ID are doubled before the ID is placed into the quoted filter
            // text that each GetAll call receives.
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

        /// <summary>
        /// 发送邮件信息
        /// </summary>
        /// <param name="toaddr">发送到的邮箱地址</param>
        /// <param name="titel">发送标题</param>
        /// <param name="body">发送内容</param>
        private void SendEmail(string toaddr, string titel, string body)
        {
            MailSetting mailbll = new MailSetting();
            Model.SystemInfo.MailSetting mailmodel = mailbll.GetModel();
            if (mailmodel != null)
            {
                try
                {

                    MailMessage msg = new MailMessage();
                    msg.To.Add(toaddr);
                    msg.From = new MailAddress(mailmodel.MailId, titel, System.Text.Encoding.UTF8);
                    msg.Subject = titel;
                    msg.SubjectEncoding = System.Text.Encoding.UTF8;
                    msg.Body = body;
                    msg.BodyEncoding = System.Text.Encoding.UTF8;
                    msg.IsBodyHtml = true;  //是否是HTML邮件 
                    msg.Priority = MailPriority.High;    //邮件优先级 


                    SmtpClient client = new SmtpClient();
                    client.Credentials = new System.Net.NetworkCredential(mailmodel.MailId, mailmodel.MailPassword);
                    client.Port = 587;
                    client.Host = mailmodel.SmtpServerIP;
                    client.EnableSsl = true;   //经过ssl加密 

                    client.Send(msg);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 发送站内信
        /// </summary>
        /// <param name="uid">MemberAccount中UID </param>
        /// <param name="userid">接收人id</param>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        /// <param name="sender">发送人</param>
        protected void SendMessage(int uid, string userid, string title, string content, string sender)
        {
            MailReceiver mailReceiver = new MailReceiver();
            Model.Member.MailReceiver mailReceiverModel = new Model.Member.MailReceiver();

            MemberAccount memberAccount = new MemberAccount();
            if (!memberAccount.Exists(userid))
            {
                ltlMsg.Text = "不存在用户：" + userid;
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
            else
            {
                mailReceiverModel.ReceiverId = uid;
                mailReceiverModel.Receiver = userid;
                mailReceiverModel.ReceiveTime = DateTime.Now;
                mailReceiverModel.Stat = 0;
                mailReceiverModel.IsRead = 0;
                mailReceiverModel.Title = title;
                mailReceiverModel.Body = content;
                mailReceiverModel.Sender = sender;
                mailReceiver.Add(mailReceiverModel);



            }

        }

        /// <summary>
        /// 通知方式绑定
        /// </summary>
        /// <param name="CbList">通知方式委托</param>
        /// <returns>返回通知方式值（消息--0，邮件---1）</returns>
        private Dictionary<string, string> GetInforMode(CheckBoxList CbList)
        {
            string mValue = string.Empty;
            string mText = string.Empty;
            foreach (ListItem Item in CbList.Items)
            {
                if (Item.Selected)
                {
                    mValue += Item.Value + ",";
                    mText += Item.Text + ",";
                }
            }
            Dictionary<string, string> mDictionary = new Dictionary<string, string>();
            mDictionary.Add("val", mValue.TrimEnd(','));
            mDictionary.Add("txt", mText.TrimEnd(','));
            return mDictionary;
        }
        #endregion Event
        protected void lbtnSave_Click(object sender, EventArgs e)
        {

            // Builds all three records before the try block. Date or number text that fails to
            // convert here throws without reaching the catch that shows 操作失败.
            AdminInfo adminInfo = AdministrorManager.Get();

            Model.Order.RemittanceInfo remPrepayment = new Model.Order.RemittanceInfo();
            RemittanceInfo prepaymentBill = new RemittanceInfo();
            remPrepayment.OrderId = this.lblOrderId.Text;
            remPrepayment.UserName = this.lblUserId.Text;
            remPrepayment.RemittanceDate = Convert.ToDateTime(this.txtRemittanceDate.Text);
            remPrepayment.RemittanceMoney = Convert.ToDecimal(this.txtRemittanceMoney.Text);
            // SelectedValue is the bank ID bound in BankBind.
            remPrepayment.RemintanceBank = Convert.ToInt32(this.ddlBankName.SelectedValue);
            remPrepayment.PresentTicket = Convert.ToDecimal(this.txtPresentTick.Text.Trim());
            remPrepayment.Remark = this.txtRemark.Text;
            remPrepayment.InformMode = this.GetInforMode(this.cbxInformMode)["txt"];


            remPrepayment.NoteDate = DateTime.Now;
            remPrepayment.NoteName = adminInfo.AdminName;


            Model.Member.UserinAndExp userinAndExp = new Model.Member.UserinAndExp();
            UserinAndExp userinAndExpBill = new UserinAndExp();

            userinAndExp.UID = GetUidByUserId(this.lblUserId.Text);
            userinAndExp.AdsumMoneyDate = Convert.ToDateTime(this.txtRemittanceDate.Text);
            userinAndExp.AdsumMoney = Convert.ToDecimal(this.txtRemittanceMoney.Text);
            userinAndExp.PresentCoupons = Convert.ToDecimal(this.txtPresentTick.Text.Trim());
            userinAndExp.RemitMode = 1;
            // ListControl.Text returns the selected value, so this stores the bank ID as a string
            // rather than the bank name.
            userinAndExp.RemitBank = this.ddlBankName.Text;
            userinAndExp.Remark = this.txtRemark.Text;
            // Only the item texts are stored; the values are read separately when notifications
            // are sent.
            userinAndExp.FormMode = GetInforMode(this.cbxInformMode)["txt"];
            userinAndExp.BosomNote = this.txtBosomNote.Text;

            userinAndExp.NoteDate = DateTime.Now;
            userinAndExp.NoteName = adminInfo.AdminName;

            userinAndExp.InComeandExpState = (int)IncomeExpenseEnum.userInfoStatus.金额收入;
            userinAndExp.State = (int)IncomeExpenseEnum.userAccountStatus.账户减少;
            userinAndExp.UserId = this.lblUserId.Text;

            Orders order = new Orders();

            // The order and member are loaded again from the label texts. A null orderModel throws
            // at the amount check, inside the try block.
            Model.Order.Orders orderModel = order.GetModel(this.lblOrderId.Text);

            MemberAccount member = new MemberAccount();
            Model.Member.MemberAccount nemberModel = member.GetModel(this.lblUserId.Text);

            Model.Member.UserInfoNote userInfo = new Model.Member.UserInfoNote();
            UserInfoNote userInfoBill = new UserInfoNote();

            userInfo.UserID = userinAndExp.UID;
            userInfo.TicketCount = Convert.ToDecimal(this.txtPresentTick.Text.Trim());
            userInfo.Causation = "银行支付赠送点卷";
            userInfo.BosomNote = this.txtBosomNote.Text;
            userInfo.NoteDate = DateTime.Now;
            userInfo.NoteName = adminInfo.AdminName;
            userInfo.NoteType = 0;
            userInfo.BuckleOrAdd = 0;
            userInfo.Username = this.lblUserId.Text;

            try
            {
                // The amount is checked against fresh totals, not the figure shown at load. With
                // FactPrice 100 and 60 paid, entering 40 gives 100 and passes, while entering 50
                // gives 110 and is rejected.
                decimal allMoney = Convert.ToDecimal(this.GetPayed(this.lblOrderId.Text)) + Convert.ToDecimal(txtRemittanceMoney.Text.Trim());
                if (allMoney > orderModel.FactPrice)
                {
                    ltlMsg.Text = "输入的金额大于了订单总额！";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                    return;
                }

                // The saves below are separate calls in this order. If a later one throws, the
                // earlier records stay stored and the page shows the failure message.
                prepaymentBill.Add(remPrepayment);
                userinAndExpBill.Add(userinAndExp);

                // The ticket note and the coupon increase happen only for a positive ticket count,
                // and the coupon increase only when the member account exists.
                if (int.Parse(this.txtPresentTick.Text) > 0)
                {
                    userInfoBill.Add(userInfo);

                    if (nemberModel != null)
                    {
                        member.Amend(nemberModel.UID, "Coupons", nemberModel.Coupons + Convert.ToDecimal(this.txtPresentTick.Text.Trim()));
                    }
                }

                int id = PageRequest.GetQueryInt("OrderId");
                // After the guard above, this is true only when the new total exactly equals
                // FactPrice. A partial payment, such as 90 of 100, is saved without changing the
                // status.
                if (allMoney >= orderModel.FactPrice)
                {
                    if (id > 0)
                    {
                        order.Amend(id, "PaymentStatus", (int)QuameLor.Web.UI.OrdersStatusEnum.PaymentStatu.付款);
                    }
                }

                if (nemberModel != null)
                {
                    // Notifications run only after the amount check and the saves, inside the try
                    // block. Value 0 sends an internal message and 1 an e-mail; other values are
                    // ignored. An exception from SendEmail is caught by the handler below.
                    foreach (ListItem Item in this.cbxInformMode.Items)
                    {
                        if (Item.Selected)
                        {
                            switch (Item.Value)
                            {
                                case "0":
                                    this.SendMessage(nemberModel.UID, nemberModel.UserId, "系统通知", "银行资金确认", adminInfo.AdminName);
                                    break;
                                case "1":
                                    this.SendEmail(nemberModel.Email, "系统通知", "银行资金确认");
                                    break;
                            }
                        }
                    }
                }

                // Success text is set last, so it replaces any message SendMessage placed in the
                // panel.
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
                // The finally block runs on every exit from the try, including the early return
                // after the amount check.
                adminInfo = null;
                remPrepayment = null;
                prepaymentBill = null;
                userinAndExp = null;
                userinAndExpBill = null;
                orderModel = null;
                order = null;
                GC.Collect();
            }
        }
    }
}
