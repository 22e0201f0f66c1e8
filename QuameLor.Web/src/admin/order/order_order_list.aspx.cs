/*
 * Administers orders, either as an action endpoint or as a filtered, paged list. An action post
 * names an Option and an order id (OId), sets one of three status columns (OrderStatus,
 * OgisticsStatus, PaymentStatus) to a fixed enum value, and answers "ok" when StatusType ends up
 * non-empty. Changes routed through ModfiyOrderStatus also write an operation log entry. A cancel
 * then refunds points and emails the member, while a completion grants points, stamps times and
 * may move the member to a higher rank. Otherwise GetList renders rows whose status cells are
 * select boxes or plain text, and btnOk_Click rebuilds the list with a date filter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Order;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Member;
using QuameLor.Model.Order;
using QuameLor.Web.UI;
using QuameLor.Model.SystemInfo;
using QuameLor.Model.Member;

namespace QuameLor.Web.admin.order
{
    public partial class order_order_list : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // OId must parse to a positive number; otherwise the request falls through to normal
            // page handling.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("OId") > 0)
            {
                string Option = PageRequest.GetFormString("Option");
                int id = PageRequest.GetFormInt("OId");
                string orderId = PageRequest.GetFormString("OrderId");

                QuameLor.BLL.Order.Orders Order = new QuameLor.BLL.Order.Orders();
                QuameLor.Model.Order.Orders OrderModel = Order.GetModel(id);
                // StatusType acts as the success flag. Branches set it to the enum member name,
                // and ModfiyOrderStatus clears it through ref when an update or log insert fails.
                int Value = 0; string StatusType = "";
                if (Option == "over")
                {
                    Value = ((int)OrdersStatusEnum.OrderStatu.交易完成);
                    StatusType = OrdersStatusEnum.OrderStatu.交易完成.ToString();
                    // The final argument is a message string. Each ModfiyOrderStatus branch passes
                    // its own.
                    ModfiyOrderStatus(id, orderId, "OrderStatus", Value, ref StatusType, "操作成功，订单已完成交易。");
                }
                else if (Option == "confirm")
                {
                    Value = ((int)OrdersStatusEnum.OrderStatu.已确认);
                    StatusType = OrdersStatusEnum.OrderStatu.已确认.ToString();
                    ModfiyOrderStatus(id, orderId, "OrderStatus", Value, ref StatusType, "操作成功，订单已经确认。");
                }
               
                else if (Option == "dis")
                {
                    Value = (int)(OrdersStatusEnum.OgisticsStatus.配货中);
                    StatusType = OrdersStatusEnum.OgisticsStatus.配货中.ToString();
                    ModfiyOrderStatus(id, orderId, "OgisticsStatus", Value, ref StatusType, "操作成功，订单在配货中。");
                }
                else if (Option == "cancel")
                {
                    Value = (int)(OrdersStatusEnum.OrderStatu.已取消);
                    StatusType = OrdersStatusEnum.OrderStatu.已取消.ToString();
                    ModfiyOrderStatus(id, orderId, "OrderStatus", Value, ref StatusType, "操作成功，订单已经取消确认。");
                }
                else if (Option == "invalid")
                {
                    // "invalid" writes the same 已取消 value as "cancel", so both also trigger the
                    // refund-and-email path inside ModfiyOrderStatus.
                    Value = (int)(OrdersStatusEnum.OrderStatu.已取消);
                    StatusType = OrdersStatusEnum.OrderStatu.已取消.ToString();
                    ModfiyOrderStatus(id, orderId, "OrderStatus", Value, ref StatusType, "操作成功，订单已经作废。");
                }  
                else if (Option == "cusover")
                {
                    // The 物流验收成功 member name is neither 已取消 nor 交易完成, so this change is only
                    // logged.
                    Value = (int)(OrdersStatusEnum.OgisticsStatus.物流验收成功);
                    StatusType = OrdersStatusEnum.OgisticsStatus.物流验收成功.ToString();
                    ModfiyOrderStatus(id, orderId, "OgisticsStatus", Value, ref StatusType, "操作成功，订单客户已经签收。");
                }
                else if (Option == "precusover")
                {
                    Value = (int)(OrdersStatusEnum.OgisticsStatus.配货完成);
                    // precusover, pay and paying call Amend directly. No operation log or side
                    // effect runs, and StatusType is set only when Amend returns more than zero.
                    if (Order.Amend(id, "OgisticsStatus", Value) > 0)
                        StatusType = OrdersStatusEnum.OgisticsStatus.配货完成.ToString();
                }
                else if (Option == "pay")
                {
                    Value = (int)(OrdersStatusEnum.PaymentStatu.已付清);
                    if (Order.Amend(id, "PaymentStatus", Value) > 0)
                        StatusType = OrdersStatusEnum.PaymentStatu.已付清.ToString();
                    
                }
                else if (Option == "paying")
                {
                    Value = (int)(OrdersStatusEnum.PaymentStatu.付款中);
                    if (Order.Amend(id, "PaymentStatus", Value) > 0)
                        StatusType = OrdersStatusEnum.PaymentStatu.付款中.ToString();
                }
                // An unrecognised Option, or a failed update, leaves StatusType empty, so the body
                // is empty.
                if (StatusType != "") Response.Write("ok");
                Response.End();
            }
            else if (!Page.IsPostBack)
            {
                // "1=1" as the filter lets every order through to the paged query.
                GetList("1=1");
                InitWebControls();
            }
        }
        /// <summary>
        /// 初始化页面控件
        /// </summary>
        private void InitWebControls()
        {
            // Submitting the form first runs the client function CheckForm, and a false result
            // stops the submit.
            Form.Attributes.Add("onsubmit", "return CheckForm();");
            // These strings list the Option keys for each status column and are emitted verbatim
            // as JavaScript variables. The first two begin with a comma and the third does not,
            // and remitjoinmode is empty.
            string str1 = ",confirm,invalid,over";
            string str2 = ",dis,precusover,cusover";
            string str3 = "paying,pay";
            script.Text = "var orderstatus='" + str1 + "';"
                        + " var ogisticsstatus='" + str2 + "';"
                        + " var paymentstatus='" + str3 + "';"
                        + " var remitjoinmode='';";
            
        }

        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="orderId">订单号</param>
        /// <param name="ColumnName">要修改的列</param>
        /// <param name="Value">修改值</param>
        /// <param name="StatusType">状态类型</param>
        private void ModfiyOrderStatus(int id, string orderId, string ColumnName, int Value, ref string StatusType,string Str)
        {
            QuameLor.BLL.Order.Orders Order = new QuameLor.BLL.Order.Orders();
            // Nothing else happens unless Amend reports at least one affected row.
            if ((Order.Amend(id, ColumnName, Value)) > 0)
            {
                QuameLor.BLL.Order.OrdersOperation OrderOperation = new QuameLor.BLL.Order.OrdersOperation();
                QuameLor.Model.Order.OrdersOperation OrderO = new QuameLor.Model.Order.OrdersOperation();
                OrderO.OrdersId = orderId;
                // The operator is recorded as the current administrator's name with a "(管理员)"
                // suffix.
                OrderO.OperationMerber = AdministrorManager.Get().AdminName + "(管理员)";
                OrderO.OperationType = StatusType;
                OrderO.OperationTime = DateTime.Now;
                OrderO.OperationIP = Request.UserHostAddress;
                // Side effects run only after the log insert succeeds. If the insert fails,
                // StatusType is cleared even though the column was already changed.
                if ((OrderOperation.Add(OrderO)) > 0)
                {
                    //-----------------------取消订单 发送邮件----begin---------
                    if (StatusType.Equals("已取消"))
                    {
                        QuameLor.BLL.SystemInfo.EmailTemplate ET = new QuameLor.BLL.SystemInfo.EmailTemplate();
                        QuameLor.Model.SystemInfo.EmailTemplate ETM = new QuameLor.Model.SystemInfo.EmailTemplate();
                        // Email template 1 is used only when it exists and its State is 1.
                        // Otherwise the cancel path does nothing further, including the points
                        // refund.
                        ETM = ET.GetModelByID(1);
                        if (ETM != null && ETM.State == 1)
                        {
                            QuameLor.BLL.Order.Orders OrderModel = new QuameLor.BLL.Order.Orders();
                            QuameLor.Model.Order.Orders OrderModelM = OrderModel.GetModel(id);
                            if (OrderModelM != null)
                            {
                                QuameLor.BLL.Member.MemberAccount MF = new QuameLor.BLL.Member.MemberAccount();
                                QuameLor.Model.Member.MemberAccount M = MF.GetModel(OrderModelM.UserId);
                                if (M != null)
                                {
                                    string ETMstr = ETM.EmailContent;
                                    // Points spent on the order are returned. For example, a
                                    // member with 500 points and ParvalueAndInte 200 ends with
                                    // 700, and an Integral record of class 1, status 0 logs the
                                    // 200.
                                    if (OrderModelM.ParvalueAndInte > 0)
                                    {
                                        M.PassWord = "";
                                        M.Points = M.Points + OrderModelM.ParvalueAndInte;
                                        MF.Update(M);

                                        QuameLor.BLL.Member.Integral IntegralBll = new QuameLor.BLL.Member.Integral();
                                        QuameLor.Model.Member.Integral Integralmodel = new QuameLor.Model.Member.Integral();
                                        Integralmodel.IntegralClass = 1;
                                        Integralmodel.IntegralNum = Decimal.Parse(OrderModelM.ParvalueAndInte.ToString());
                                        Integralmodel.IntegralStatus = 0;
                                        Integralmodel.NoteDate = DateTime.Now;
                                        Integralmodel.NoteName = AdministrorManager.Get().AdminName + "(管理员)";
                                        Integralmodel.OrderId = OrderModelM.OrderId;
                                        Integralmodel.Origin = "取消订单返还用户积分。";
                                        Integralmodel.Remark = "取消订单返还用户积分。";
                                        IntegralBll.Add(Integralmodel);
                                    }
                                    // Two placeholders in the template body are filled with the
                                    // member's account and the order number before the mail goes
                                    // to the member's address.
                                    ETMstr = ETMstr.Replace("{#用户账号}", M.UserId);
                                    ETMstr = ETMstr.Replace("{#订单号}", orderId);
                                    MailHelper Mail = new MailHelper();
                                    Mail.GmailSend("网站取消订单", ETMstr, M.Email, "网站");
                                }
                            }
                        }
                    }
                    else if (StatusType.Equals("交易完成"))
                    {
                        //-----------------------交易完成 赠送积分----begin---------
                        QuameLor.BLL.Order.Orders OrderModel = new QuameLor.BLL.Order.Orders();
                        // The completion path reloads the order and member, because later steps
                        // update both.
                        QuameLor.Model.Order.Orders OrderModelM = OrderModel.GetModel(id);
                        QuameLor.BLL.Member.MemberAccount M4 = new QuameLor.BLL.Member.MemberAccount();
                        QuameLor.Model.Member.MemberAccount Member4 = M4.GetModel(OrderModelM.UserId);
                        // WhetherCouAndinte is a string. An empty value or "0" grants nothing, and
                        // any other value is parsed as the number of points to add. For example,
                        // "150" adds 150.
                        if (OrderModelM.WhetherCouAndinte != ""
                            && OrderModelM.WhetherCouAndinte != "0")
                        {
                            Member4.PassWord = "";
                            Member4.Points = Member4.Points + Decimal.Parse(OrderModelM.WhetherCouAndinte);
                            M4.Update(Member4);

                            QuameLor.BLL.Member.Integral IntegralBll = new QuameLor.BLL.Member.Integral();
                            QuameLor.Model.Member.Integral Integralmodel = new QuameLor.Model.Member.Integral();
                            Integralmodel.IntegralClass = 1;
                            Integralmodel.IntegralNum = Decimal.Parse(OrderModelM.WhetherCouAndinte);
                            Integralmodel.IntegralStatus = 0;
                            Integralmodel.NoteDate = DateTime.Now;
                            Integralmodel.NoteName = AdministrorManager.Get().AdminName + "(管理员)";
                            Integralmodel.OrderId = OrderModelM.OrderId;
                            Integralmodel.Origin = "购买商品赠送积分。";
                            Integralmodel.Remark = "购买商品赠送积分。";
                            IntegralBll.Add(Integralmodel);
                        }
                        //------------------------交易完成 赠送积分----end----------

                        OrderModelM.SuccessTime = DateTime.Now;
                        // A rebate time is set only when FromWhere has a value other than "0" or
                        // empty. It is EarningsTime days from now, so 7 gives one week later.
                        if (OrderModelM.FromWhere != null
                            && !OrderModelM.FromWhere.Equals("0")
                            && !OrderModelM.FromWhere.Equals(""))
                        {
                            OrderModelM.RebateTime = DateTime.Now.AddDays(OrderModelM.EarningsTime);
                        }
                        // Saves SuccessTime and, when set, RebateTime.
                        OrderModel.Update(OrderModelM);

                        if (Member4 != null)
                        {
                            QuameLor.BLL.Member.MemberRank M_R = new QuameLor.BLL.Member.MemberRank();
                            QuameLor.Model.Member.MemberRank R_M = M_R.GetModel(Member4.UserGroup);
                            // The member is fetched again here, so any point change saved above is
                            // included before the group is changed.
                            QuameLor.Model.Member.MemberAccount mf = M4.GetModel(Member4.UserId);
                            mf.PassWord = "";
                            // Only ranks returned for the current rank's Priority are considered
                            // as upgrade targets.
                            List<QuameLor.Model.Member.MemberRank> allMR = M_R.GetNextList(R_M.Priority);
                            // UM is the member's total from GetSumByUserId, and OM is this order's
                            // amount. OM uses FanlPrice when it is non-zero and otherwise
                            // FactPrice; for example, FanlPrice 0 and FactPrice 320 give OM 320.
                            decimal UM = OrderModel.GetSumByUserId(Member4.UserId);
                            decimal OM = OrderModelM.FanlPrice != 0 ? Convert.ToDecimal(OrderModelM.FanlPrice) : Convert.ToDecimal(OrderModelM.FactPrice);

                            if (allMR.Count > 0)
                            {
                                // The walk runs from the last rank down to index 0. A FastToBe
                                // below OM or an UpgradeMoney below UM takes that rank and stops,
                                // so the highest qualifying rank wins. Both comparisons are strict.
                                for (int i = allMR.Count - 1; i >= 0; i--)
                                {
                                    // Example: with allMR [A (FastToBe 300), B (FastToBe 1000)]
                                    // and OM 320, B fails its FastToBe test. If B's UpgradeMoney
                                    // is also not below UM, the walk moves on to A, and since 300
                                    // < 320, A is taken.
                                    if ((allMR[i].FastToBe) < (OM) && allMR[i].FastToBe != null)
                                    {
                                        mf.UserGroup = Convert.ToInt32(allMR[i].Id);
                                        break;
                                    }
                                    else if ((allMR[i].UpgradeMoney) < (UM) && allMR[i].UpgradeMoney != null)
                                    {
                                        mf.UserGroup = Convert.ToInt32(allMR[i].Id);
                                        break;
                                    }
                                }
                            }
                            // Runs even when no rank matched, saving mf with its group unchanged
                            // and PassWord emptied.
                            M4.Update(mf);
                        }
                    }
                }
                else
                {
                    // Clearing StatusType tells Page_Load not to reply "ok".
                    StatusType = "";
                }
            }
            else
            {
                StatusType = "";
            }
        }
        /// <summary>
        /// 绑定订单列表
        /// </summary>
        private void GetList(string where)
        {
            QuameLor.BLL.Order.Orders Ob = new QuameLor.BLL.Order.Orders();
            // The where text is passed to GetListByPage exactly as built.
            DataByPage DataByPage = Ob.GetListByPage(where);
            QuameLor.Common.WebPage.Table Ts = new QuameLor.Common.WebPage.Table();
            OrdersStatusEnum OSE = new OrdersStatusEnum();
            Ts.AddHead("编号/,订单号/,用户名/,下单时间/,金额/,订单状态/,付款状态/,物流状态/");
            int no = 0; int status = 0; int id = 0; string orderId = string.Empty;
            using (SqlDataReader DataRead = DataByPage.DataReader)
            {
                if (DataRead != null)
                    while (DataRead.Read())
                    {
                        // status is reused for the order, payment and logistics columns in turn.
                        status = int.Parse(DataRead["OrderStatus"].ToString());
                        id = Convert.ToInt32(DataRead["Id"]);
                        orderId = DataRead["OrderId"].ToString();
                        no++;
                        // The number is PageCount*(PageIndex-1)+no. For example, PageCount 20,
                        // PageIndex 2 and the third row give 23.
                        Ts.AddCol((DataByPage.PageCount * (DataByPage.PageIndex - 1) + no).ToString());
                        string Str = string.Empty;
                        // OrderType "2" and "1" each get a red one-character prefix before the
                        // link, and other types get none.
                        if (DataRead["OrderType"].ToString() == "2")
                        {
                            Str = "<span style='color:red'>返</span>";
                        }
                        else if (DataRead["OrderType"].ToString() == "1")
                        {
                            Str = "<span style='color:red'>团</span>";
                        }
                        Ts.AddCol(Str + "<a href='order_order_info.aspx?OrderId=" + id + "'>" + orderId + "</a>");
                        // The user name is cut to 20 characters with "..." appended, and the full
                        // name appears in the title. Both are HTML-encoded.
                        Ts.AddCol("<span title='" + HttpUtility.HtmlEncode(DataRead["UserId"].ToString()) + "'>" + HttpUtility.HtmlEncode(StringHelper.SubStringAndAppend(DataRead["UserId"].ToString(), 20, "...")) + "</span>");
                        Ts.AddCol(DataRead["OrderDate"].ToString());
                        // "c2" formats the price as currency with two decimals in the current
                        // culture.
                        Ts.AddCol(string.Format("{0:c2}", DataRead["FactPrice"]));
                        Ts.AddCol(getOrderStatusSelect(status, id, orderId));

                        status = int.Parse(DataRead["PaymentStatus"].ToString());

                        Ts.AddCol(getPaymentStatuSelect(status, id, orderId));

                        status = int.Parse(DataRead["OgisticsStatus"].ToString());
                        Ts.AddCol(getOgisticsStatusSelect(status, id, orderId));

                        Ts.AddRow();
                    }
            }
            ltlView.Text = Ts.GetTable() + DataByPage.PageToolBar;
            Ts = null; DataByPage.Dispose(); DataByPage = null; Ob = null;
        }
        
        /// <summary>
        /// 绑定订单状态
        /// </summary>
        /// <param name="status">状态值</param>
        protected string getOrderStatusSelect(int status, int id, string orderId)
        {
            // A status equal to the member count minus one is shown as plain text instead of a
            // select, so that last state cannot be changed from the list. For example, with 4
            // members, status 3 gives text.
            if (System.Enum.GetValues(typeof(OrdersStatusEnum.OrderStatu)).Length == (status + 1)) return new OrdersStatusEnum().OrderStatus(status);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // The onchange handler receives the select element, the numeric id and the order
            // number.
            builder.Append("<select onchange=\"getOrderStatusSelect(this," + id.ToString() + ",'" + orderId + "')\">");
            foreach (OrdersStatusEnum.OrderStatu item in System.Enum.GetValues(typeof(OrdersStatusEnum.OrderStatu)))
            {
                // Options show the enum member names and mark the current status as selected.
                builder.Append(string.Format("<option value=\"{0}\"{2}>{1}</option>", (int)item, item.ToString(), status == (int)item ? " selected=\"selected\"" : ""));
            }
            builder.Append("</select>");
            return builder.ToString();

        }
        /// <summary>
        /// 绑定物流状态
        /// </summary>
        /// <param name="status">状态值</param>
        protected string getOgisticsStatusSelect(int status, int id, string orderId)
        {
            if (System.Enum.GetValues(typeof(OrdersStatusEnum.OgisticsStatus)).Length == (status + 1)) return new OrdersStatusEnum().OgisticsStatu(status);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("<select onchange=\"getOgisticsStatusSelect(this," + id.ToString() + ",'" + orderId + "')\">");
            foreach (OrdersStatusEnum.OgisticsStatus item in System.Enum.GetValues(typeof(OrdersStatusEnum.OgisticsStatus)))
            {
                builder.Append(string.Format("<option value=\"{0}\"{2}>{1}</option>", (int)item, item.ToString(), status == (int)item ? " selected=\"selected\"" : ""));
            }
            builder.Append("</select>");
            return builder.ToString();
        }
        /// <summary>
        /// 绑定付款状态
        /// </summary>
        /// <param name="status">状态值</param>
        protected string getPaymentStatuSelect(int status, int id, string orderId)
        {
            if (System.Enum.GetValues(typeof(OrdersStatusEnum.PaymentStatu)).Length == (status + 1)) return new OrdersStatusEnum().PaymentStatus(status);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("<select onchange=\"getPaymentStatuSelect(this," + id.ToString() + ",'" + orderId + "')\">");
            foreach (OrdersStatusEnum.PaymentStatu item in System.Enum.GetValues(typeof(OrdersStatusEnum.PaymentStatu)))
            {
                // Unlike the other selects, option labels come from PaymentStatus(int) rather than
                // from the member name.
                builder.Append(string.Format("<option value=\"{0}\"{2}>{1}</option>", (int)item, new OrdersStatusEnum().PaymentStatus((int)item), status == (int)item ? " selected=\"selected\"" : ""));
            }
            builder.Append("</select>");
            return builder.ToString();
        }
        /// <summary>
        /// 绑定汇款类型
        /// </summary>
        /// <param name="status">状态值</param>
        protected string getRemitJoinModeSelect(int status, int id, string orderId)
        {
            // Follows the same text-or-select rule for RemitJoinMode values.
            if (System.Enum.GetValues(typeof(OrdersStatusEnum.RemitJoinMode)).Length == (status + 1)) return new OrdersStatusEnum().RemitJoinModes(status);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("<select onchange=\"getRemitJoinModeSelect(this," + id.ToString() + ",'" + orderId + "')\">");
            foreach (OrdersStatusEnum.RemitJoinMode item in System.Enum.GetValues(typeof(OrdersStatusEnum.RemitJoinMode)))
            {
                builder.Append(string.Format("<option value=\"{0}\"{2}>{1}</option>", (int)item, item.ToString(), status == (int)item ? " selected=\"selected\"" : ""));
            }
            builder.Append("</select>");
            return builder.ToString();
        }    
        
        protected void btnOk_Click(object sender, EventArgs e)
        {
            string _sdate = Request["ShoppingDateD"];
            string _edate = Request["ShoppingDateX"];
            string where = " 1=1";

            // When both dates are given and the start is after the end, an error is shown and no
            // date condition is added, so the list is rebuilt unfiltered.
            if (_sdate != "" && _edate != "")
            {
                if (Convert.ToDateTime(_sdate) > Convert.ToDateTime(_edate))
                {
                    ltlMsg.Text = "起始日期大于结束日期";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
                else
                {
                    // The end date is moved forward one day so orders placed during the end day
                    // are included. An end of day D becomes midnight of D+1.
                    pnlMsg.Visible = false;
                    where += " and OrderDate between '" + Convert.ToDateTime(_sdate) + "' and '" + Convert.ToDateTime(_edate).AddDays(1) + "' ";
                }
            }
            // With only a start date, orders on or after it are listed.
            if (_sdate != "" && _edate == "")
            {
                where += " and OrderDate >= '" + Convert.ToDateTime(_sdate) + "' ";
            }
            // With only an end date, the same one-day extension applies.
            if (_sdate == "" && _edate != "")
            {
                where += " and OrderDate <= '" + Convert.ToDateTime(_edate).AddDays(1) + "' ";
            }
            // The list is rebuilt with whatever conditions were gathered, and the pager comes from
            // this query.
            GetList(where);
        }
    }
}
