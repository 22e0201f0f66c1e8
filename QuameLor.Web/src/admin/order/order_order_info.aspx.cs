/*
 * Shows one order to an administrator and carries out the status changes that the page's own links
 * request. Page_Load handles three kinds of request. A posted LeaveOption deletes a leave message
 * and ends the response. A query with option runs ModfiyOrderStatus, which writes the column, logs
 * the action, applies point, email, rebate-time and rank side effects, then alerts and redirects
 * back. Otherwise a plain first load runs getOrders to fill the labels and tables. InitWebControl
 * enables only the links valid for the current order, payment and logistics state, so the page
 * works as a step-by-step state machine. butUpMoney_Click depends on values OrderInfo left in
 * labels and hidden fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Order;
using QuameLor.Model.Order;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.BLL.Product;
using QuameLor.Model;

using QuameLor.BLL.SystemInfo;
using QuameLor.Web.UI;
using System.Collections.Generic;

using QuameLor.BLL.ShopAalliance.Member;
using QuameLor.BLL.ShopAalliance.Rebate;

namespace QuameLor.Web.admin.order
{
    public partial class order_order_info : System.Web.UI.Page
    {
        /// <summary>
        /// 交易完成该订单，并保存此单报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form branch wins over everything else and needs both a non-empty LeaveOption and
            // a positive id. It serves background posts that expect a short text reply, not a
            // page.
            if (PageRequest.GetFormString("LeaveOption") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string operation = Request.Form["LeaveOption"].Trim();
                int id = PageRequest.GetFormInt("id");
                // Only "delleave" does anything. Any other LeaveOption value still reaches
                // Response.End and gets an empty body back.
                if (operation == "delleave")
                {
                    DeleteLeave(id.ToString());
                }
                // Ending here stops the page lifecycle, so the caller receives only the "ok"
                // written by DeleteLeave and no rendered HTML.
                Response.End();
            }
            else
            {
                // OrderId is the numeric row key used for every lookup. OId is the order-number
                // text, which is passed through to the log and redirect URLs without being checked
                // against the row.
                int id = PageRequest.GetQueryInt("OrderId");
                string odId = PageRequest.GetQueryString("OId");
               
                string option = PageRequest.GetQueryString("option");
                // This branch runs on every request that carries option, postbacks included. A
                // postback from the "upmon" view keeps option=upmon in its URL, so getOrders
                // refills the labels before butUpMoney_Click reads them. An option value not
                // listed below, with id > 0, fills nothing.
                if (option != string.Empty && id > 0)//如果不是从详情连接进来，而是是从操作连接进来
                {
                    QuameLor.BLL.Order.Orders orderBLL = new QuameLor.BLL.Order.Orders();
                    QuameLor.Model.Order.Orders orderModel = orderBLL.GetModel(id);
                    int Status = 0;
                    string StatusType = "";
                    if (option == "over")
                    {
                        // Status is the GetHashCode of the cast enum member and StatusType is its
                        // name. ModfiyOrderStatus stores the number and logs the name, and it
                        // compares the name against literal texts to decide on side effects.
                        Status = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)3).GetHashCode();
                        StatusType = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)3).ToString();
                        // The column name decides which field Amend writes. "over", "confirm",
                        // "cancel" and "invalid" write OrderStatus, while "dis" and "cusover"
                        // write OgisticsStatus.
                        ModfiyOrderStatus(id, odId, "OrderStatus", Status, StatusType, "操作成功，订单已完成交易。");
                    }
                    else if (option == "confirm")
                    {
                        Status = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)1).GetHashCode();
                        StatusType = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)1).ToString();
                        ModfiyOrderStatus(id, odId, "OrderStatus", Status, StatusType, "操作成功，订单已经确认。");
                    }
                    else if (option == "dis")
                    {
                        // The value comes from the logistics enum OgisticsStatus, not OrderStatu,
                        // so the same number means a different state here than in the order-status
                        // branches.
                        Status = ((QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus)1).GetHashCode();
                        StatusType = ((QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus)1).ToString();
                        ModfiyOrderStatus(id, odId, "OgisticsStatus", Status, StatusType, "操作成功，订单在配货中。");
                    }
                    else if (option == "cancel")
                    {
                        // "cancel" and "invalid" write the same OrderStatu member 2 and differ
                        // only in the alert text, so both get the same cancellation side effects
                        // in ModfiyOrderStatus.
                        Status = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)2).GetHashCode();
                        StatusType = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)2).ToString();
                        ModfiyOrderStatus(id, odId, "OrderStatus", Status, StatusType, "操作成功，订单已经取消确认。");
                    }
                    else if (option == "invalid")
                    {
                        Status = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)2).GetHashCode();
                        StatusType = ((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)2).ToString();
                        ModfiyOrderStatus(id, odId, "OrderStatus", Status, StatusType, "操作成功，订单已经作废。");
                    }
                    else if (option == "cusover")
                    {
                        // "cusover" writes OgisticsStatus member 3. OptionOgisticsStatus treats
                        // that value as the point where payment links take over.
                        Status = ((QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus)3).GetHashCode();
                        StatusType = ((QuameLor.Web.UI.OrdersStatusEnum.OgisticsStatus)3).ToString();
                        ModfiyOrderStatus(id, odId, "OgisticsStatus", Status, StatusType, "操作成功，订单客户已经签收。");
                    }
                    else if (option == "upmon")
                    {
                        // "upmon" changes no data. It renders the page like a normal view, and
                        // OrderInfo then shows the price editor because option is "upmon".
                        getOrders(id, option);
                    }
                }
                else if (!IsPostBack)
                {
                    // A first visit needs a positive OrderId. Postbacks without option rely on
                    // ViewState to keep what the controls already show.
                    if (id > 0)
                    {
                        getOrders(id, option);
                    }
                }                
            }
        }

        /// <summary>
        /// Fills the whole detail view for one order id. The order of calls matters: OrderInfo sets
        /// blOrderNo, and the three history tables are read by that order number.
        /// </summary>
        private void getOrders(int id, string option)
        {
            // The numeric id kept here is what butUpMoney_Click parses on postback to know which
            // row to amend.
            this.hidOId.Value = id.ToString();

            // InitWebControl loads the order again by itself, so it does not depend on OrderInfo
            // having run first.
            InitWebControl(id);
            OrderInfo(id, option);
            OrdersProduct(id);
            // blOrderNo.Text is empty if OrderInfo found no order, and the three lists then query
            // with an empty order number.
            lblMoneyList.Text = GetMoneyList(blOrderNo.Text.Trim());
            lblConsignList.Text = GetConsignList(blOrderNo.Text.Trim());
            lblOrderOptionList.Text = GetOrderOptionList(blOrderNo.Text.Trim());

            //加入报表的超链接
            QuameLor.BLL.ShopAalliance.Rebate.Earnings eBll = new QuameLor.BLL.ShopAalliance.Rebate.Earnings();
            // The first clause finds the id wrapped in commas inside OrderIds. For example, id 5
            // matches ",3,5,9," but not ",15,".
            QuameLor.Common.DataBase.DataByPage dataByPage = eBll.GetAllList(" and (OrderIds like '%,"+id+",%' or OrderIds ='%" + id +",%' or OrderIds ='%," +id+ "%')");
            // Only the first matching earnings row is linked, and the using block closes the
            // reader before the DataByPage is disposed.
            using (System.Data.SqlClient.SqlDataReader dr = dataByPage.DataReader)
            {
                if (dr != null)
                    if (dr.Read())
                        lblEarnings.Text = "<a href='../../shopaalliance/admin/sa_rebate/earnings_info.aspx?q_Id=" + dr["Id"].ToString() + "'>根据该订单生产的报表</a>";
            }
            dataByPage.Dispose();
            dataByPage = null;
        }

        /// <summary>
        /// Writes one status column, then runs follow-up work that depends on the new status name,
        /// and always ends with an alert and redirect. The alert text tells the admin which step
        /// failed. Str is shown only when both the amend and the log insert succeed.
        /// </summary>
        private void ModfiyOrderStatus(int id, string orderId, string ColumnName, int Value, string StatusType, string Str)
        {
            QuameLor.BLL.Order.Orders orderBLL = new QuameLor.BLL.Order.Orders();
            
            // The code treats a positive Amend return as success. On zero nothing else runs and
            // the failure alert at the end is shown.
            if (orderBLL.Amend(id, ColumnName, Value) > 0)
            {
                #region 添加订单操作日志
                QuameLor.BLL.Order.OrdersOperation operBLL = new QuameLor.BLL.Order.OrdersOperation();
                QuameLor.Model.Order.OrdersOperation operModel = new QuameLor.Model.Order.OrdersOperation();
                // The logged order number is the OId query value as received, not one read back
                // from the order row.
                operModel.OrdersId = orderId;
                operModel.OperationMerber = AdministrorManager.Get().AdminName + "(管理员)";
                operModel.OperationType = StatusType;
                operModel.OperationTime = System.DateTime.Now;
                operModel.OperationIP = Request.UserHostAddress;
                // Point refunds, emails, completion times and rank changes run only after the log
                // row is added. By that point the status column has already been written.
                if (operBLL.Add(operModel) > 0)
                {
                    // This only runs when the enum member's name equals this literal, so both
                    // "cancel" and "invalid" can trigger the refund and email.
                    if (StatusType.Equals("已取消"))
                    {
                        QuameLor.BLL.SystemInfo.EmailTemplate emailbll = new QuameLor.BLL.SystemInfo.EmailTemplate();
                        QuameLor.Model.SystemInfo.EmailTemplate emailmodel = new QuameLor.Model.SystemInfo.EmailTemplate();
                        // Email template 1 is used, and State 1 is what turns sending on. If the
                        // template, order or member is missing, the refund below is skipped as
                        // well.
                        emailmodel = emailbll.GetModelByID(1);
                        if(emailmodel!=null)
                        {
                            if (emailmodel.State==1)
                            {
                                QuameLor.BLL.Order.Orders ordersBll = new QuameLor.BLL.Order.Orders();
                                QuameLor.Model.Order.Orders ordersModel = ordersBll.GetModel(id);
                                if (ordersModel != null)
                                {
                                    QuameLor.BLL.Member.MemberAccount memberBll = new QuameLor.BLL.Member.MemberAccount();
                                    QuameLor.Model.Member.MemberAccount memberModel= memberBll.GetModel(ordersModel.UserId);
                                    if (memberModel != null)
                                    {
                                        string strBody = emailmodel.EmailContent;
                                        // ParvalueAndInte is the number of points spent on the
                                        // order, and only a positive amount is returned to the
                                        // member.
                                        if (ordersModel.ParvalueAndInte > 0)
                                        {
                                            //返还积分
                                            memberModel.PassWord = "";
                                            // The points are added to the stored balance. For
                                            // example, a member with 200 points and an order that
                                            // used 50 ends with 250, and a matching Integral
                                            // record is written below.
                                            memberModel.Points = memberModel.Points + (decimal)ordersModel.ParvalueAndInte;
                                            memberBll.Update(memberModel);
                                            QuameLor.BLL.Member.Integral intbll = new QuameLor.BLL.Member.Integral();
                                            QuameLor.Model.Member.Integral intmodel = new QuameLor.Model.Member.Integral();
                                            intmodel.IntegralClass = 1;
                                            intmodel.IntegralNum = decimal.Parse(ordersModel.ParvalueAndInte.ToString());
                                            intmodel.IntegralStatus = 0;
                                            intmodel.NoteDate = System.DateTime.Now;
                                            intmodel.NoteName = AdministrorManager.Get().AdminName + "(管理员)";
                                            intmodel.OrderId = ordersModel.OrderId;
                                            intmodel.Origin = "取消订单返还用户积分。";
                                            intmodel.Remark = "取消订单返还用户积分。";
                                            intbll.Add(intmodel);
                                        }
                                        // The template placeholders for account and order number
                                        // are filled with the member's UserId and the OId value.
                                        strBody = strBody.Replace("{#用户账号}", memberModel.UserId);
                                        strBody = strBody.Replace("{#订单号}", orderId);
                                        MailHelper mailbll = new MailHelper();
                                        // The email is sent whether or not any points were
                                        // refunded, to the address stored on the member account.
                                        mailbll.GmailSend("网站取消订单", strBody, memberModel.Email,"网站");
                                    }
                                }
                            }
                        }     
                    }
                    // The completion path awards points, stamps the completion time and rebate
                    // time, and re-evaluates the member's rank.
                    if (StatusType.Equals("交易完成"))
                    {
                        //是否存在积分返还,有则返还
                        QuameLor.BLL.Order.Orders ordersBll = new QuameLor.BLL.Order.Orders();
                        QuameLor.Model.Order.Orders ordersModel = ordersBll.GetModel(id);
                        QuameLor.BLL.Member.MemberAccount memberBll = new QuameLor.BLL.Member.MemberAccount();                        
                        QuameLor.Model.Member.MemberAccount memberModel = memberBll.GetModel(ordersModel.UserId);
                        // WhetherCouAndinte holds the points to award as text. Empty and "0" award
                        // nothing, and any other text goes through decimal.Parse, so for example
                        // "30" adds 30 points.
                        if (ordersModel.WhetherCouAndinte != "" && ordersModel.WhetherCouAndinte != "0")
                        {
                            //返还积分
                            memberModel.PassWord = "";
                            memberModel.Points = memberModel.Points + decimal.Parse(ordersModel.WhetherCouAndinte);
                            memberBll.Update(memberModel);
                            
                            QuameLor.BLL.Member.Integral intbll = new QuameLor.BLL.Member.Integral();
                            QuameLor.Model.Member.Integral intmodel = new QuameLor.Model.Member.Integral();

                            intmodel.IntegralClass = 1;
                            intmodel.IntegralNum = decimal.Parse(ordersModel.WhetherCouAndinte);
                            intmodel.IntegralStatus = 0;
                            intmodel.NoteDate = System.DateTime.Now;
                            intmodel.NoteName = AdministrorManager.Get().AdminName + "(管理员)";
                            intmodel.OrderId = ordersModel.OrderId;
                            intmodel.Origin = "购买商品赠送积分。";
                            intmodel.Remark = "购买商品赠送积分。";
                            intbll.Add(intmodel);                            
                        }

                        //设置完成时间和返利时间
                        ordersModel.SuccessTime = System.DateTime.Now;
                        // A FromWhere that is non-null, not "0" and not empty marks a referred
                        // order, and only those get a RebateTime.
                        if (ordersModel.FromWhere!=null&&!ordersModel.FromWhere.Equals("0")&&!ordersModel.FromWhere.Equals(""))
                        {
                            // The rebate falls EarningsTime days after completion. For example, an
                            // EarningsTime of 7 sets it one week from now.
                            ordersModel.RebateTime = System.DateTime.Now.AddDays(ordersModel.EarningsTime);
                        }
                        // This update saves SuccessTime and RebateTime together, and OrderInfo
                        // shows both only while the order has this completed status.
                        ordersBll.Update(ordersModel);

                        //是否升级
                        if (memberModel != null)
                        {

                            QuameLor.BLL.Member.MemberRank memberRankBll = new QuameLor.BLL.Member.MemberRank();
                            QuameLor.Model.Member.MemberRank memberRank = memberRankBll.GetModel(memberModel.UserGroup);
                            // The member is read again after the points update above, so the copy
                            // whose UserGroup may change already holds the new balance.
                            QuameLor.Model.Member.MemberAccount member = memberBll.GetModel(memberModel.UserId);
                            member.PassWord = "";

                            // These are the candidate ranks returned for the current rank's
                            // Priority, and the loop below picks from them.
                            List<QuameLor.Model.Member.MemberRank> listMR = memberRankBll.GetNextList(memberRank.Priority);

                            // Both thresholds are compared with strict "less than", so an amount
                            // exactly equal to a rank's threshold does not qualify.
                            Decimal OrderAccount = ordersBll.GetSumByUserId(memberModel.UserId);              //以前用户订单总金额

                            // A non-zero FanlPrice, which is the admin-adjusted price, wins over
                            // FactPrice as this order's amount.
                            Decimal OrderPrice = ordersModel.FanlPrice != 0 ? Convert.ToDecimal(ordersModel.FanlPrice) : Convert.ToDecimal(ordersModel.FactPrice);     //当前用户订单金额

                            if (listMR.Count != 0)
                            {
                                // The scan runs from the last entry to the first, and the first
                                // entry that qualifies wins. For example, with [A: FastToBe 500,
                                // UpgradeMoney 2000; B: FastToBe 1000, UpgradeMoney 5000], an
                                // order of 800 and a total of 3000, B fails both tests and A
                                // passes on 500 < 800.
                                for (int i = listMR.Count - 1; i >= 0; i--)
                                {
                                    // A rank qualifies either because this single order is larger
                                    // than FastToBe or because the member's order total is larger
                                    // than UpgradeMoney. A null threshold never qualifies.
                                    if (listMR[i].FastToBe < OrderPrice && listMR[i].FastToBe != null)
                                    {
                                        member.UserGroup = Convert.ToInt32(listMR[i].Id);
                                        break;
                                    }
                                    else if (listMR[i].UpgradeMoney < OrderAccount && listMR[i].UpgradeMoney != null)
                                    {
                                        member.UserGroup = Convert.ToInt32(listMR[i].Id);
                                        break;
                                    }
                                }
                            }

                            // The update runs even when no rank matched, and then writes back the
                            // fresh copy with its group unchanged.
                            memberBll.Update(member);
                        }

                    }
                    #endregion

                    // The redirect drops option, so the reload shows the order with links rebuilt
                    // for the new state instead of repeating the action.
                    Script.AlertAndRedirect(Str, "order_order_info.aspx?OrderId=" + id+"&OId="+orderId);
                }
                else
                {
                    Script.AlertAndRedirect("修改失败！", "order_order_info.aspx?OrderId=" + id + "&OId=" + orderId);
                }

            }
            else
            {
                // Reached when Amend changed no row, for example when no row has this id.
                Script.AlertAndRedirect("修改失败！", "order_order_info.aspx?OrderId=" + id + "&OId=" + orderId);
            }
        }

        /// <summary>
        /// 订单总基本信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="option"></param>
        private void OrderInfo(int id,string option)
        {
            // Loads the order and copies its fields into the page's labels, each value
            // HTML-encoded where it is text. It also sets the hidden values and label texts that
            // butUpMoney_Click reads later. Nothing is shown when the order id is not found.
            QuameLor.BLL.Order.Orders orderBll = new QuameLor.BLL.Order.Orders();
            QuameLor.Model.Order.Orders orderModel = orderBll.GetModel(id);

            if (orderModel != null)
            {
                QuameLor.BLL.Member.MemberAccount mBll = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount mModel = mBll.GetModel(orderModel.UserId);
                if (mModel != null)
                {
                    // With a matching member account, the name links to the member editor by UID.
                    // Without one, only the encoded UserId is shown.
                    lbUserName.Text = "<a href='../member/member_edit.aspx?uId=" + mModel.UID + "'>" + HttpUtility.HtmlEncode(orderModel.UserId)+"</a>";
                    lbEmail.Text = HttpUtility.HtmlEncode(mModel.Email);
                }
                else
                {
                    lbUserName.Text = HttpUtility.HtmlEncode(orderModel.UserId);
                }

                blOrderNo.Text = orderModel.OrderId;
                this.ViewState["OrderId"] = orderModel.OrderId;
                OrdersStatusEnum o = new OrdersStatusEnum();

                // The status text comes from the enum helper, and only the completed-trade text
                // gets SuccessTime appended.
                string s = o.OrderStatus(orderModel.OrderStatus);
                if (s.Equals("交易完成"))
                {
                    lbOrderStatue.Text = s + "(时间：" + orderModel.SuccessTime + ")";
                }
                else
                {
                    lbOrderStatue.Text = s;
                }
                
                lbLogisticsStatus.Text = o.OgisticsStatu(orderModel.OgisticsStatus);
                lbPayment.Text = o.PaymentStatus(orderModel.PaymentStatus);
                lbOrderDateTime.Text = orderModel.OrderDate.ToString();
                lbConsigneeName.Text = HttpUtility.HtmlEncode(orderModel.ConsigneeName);
                lbConsigneeAddress.Text = HttpUtility.HtmlEncode(orderModel.ConsigneeAddress);

                // ConsigneeProvince holds three comma-separated region ids in province, city, area
                // order. A value with fewer than three parts throws IndexOutOfRangeException here.
                string[] str = orderModel.ConsigneeProvince.Split(',');
                lbConsigneeProvince.Text = GetAddress(str[0], str[1],str[2]);
               
                lbInvoice.Text = orderModel.Invoice==0 ? "否" : "是";
                // Sales and businessman ids are shown only for orders where Invoice is not 0, and
                // empty values show "无".
                if (orderModel.Invoice.Equals(0))
                {



                    lbSaleUserID.Text = "无";
                    lbBusinessmanID.Text = "无";
                }
                else
                {
                    lbSaleUserID.Text = orderModel.SaleUserID != "" ? HttpUtility.HtmlEncode(orderModel.SaleUserID) : "无";
                    lbBusinessmanID.Text = orderModel.BusinessmanID != "" ? HttpUtility.HtmlEncode(orderModel.BusinessmanID) : "无";

                }
                // lbConsigneeModile receives ConsigneeTel and lbConsigneeTel receives
                // ConsigneePhone.
                lbConsigneeModile.Text = HttpUtility.HtmlEncode(orderModel.ConsigneeTel);
                lbConsigneeTel.Text = HttpUtility.HtmlEncode(orderModel.ConsigneePhone);
                lbConsigneeZip.Text = HttpUtility.HtmlEncode(orderModel.ConsigneeZip);
                lbPaymentMode.Text = PaymentType(orderModel.PaymentType);

                // The c2 format follows the current culture with two decimals. butUpMoney_Click
                // parses lbOrderTotalPrice back after removing "￥", so it depends on this format.
                lbOrderTotalSumPrice.Text = string.Format("{0:c2}", orderModel.TotalPrice);
                lbCarriage.Text = string.Format("{0:c2}", orderModel.Carriage);
                lbOrderTotalPrice.Text = string.Format("{0:c2}", orderModel.FactPrice);
                litMoney.Text = string.Format("{0:c2}", orderModel.FanlPrice);
                lbParvalueAndInte.Text = orderModel.ParvalueAndInte.ToString();
                txtRemark.Text = orderModel.Remark;



                string SaleUserType = orderModel.SaleUserType;
                // Courier is a template containing Date/Time markers, and SaleUserType supplies
                // the comma-separated values that replaceDateTimeInput puts into it.
                string znStr = replaceDateTimeInput(orderModel.Courier, SaleUserType);
                lbDeliveryMode.Text = znStr;
                // Codes "0" to "3" show fixed delivery-schedule texts. Any other value, such as a
                // list of dates, shows the filled template.
                switch (SaleUserType)
                {
                    case "0":
                        lbSaleUserType.Text = "工作日、双休日与假日均可送货";
                        break;
                    case "1":
                        lbSaleUserType.Text = "只有双休日、假日送货（工作日不用送货）";
                        break;
                    case "2":
                        lbSaleUserType.Text = "只有工作日送货（双休日、假日不用送）";
                        break;
                    case "3":
                        lbSaleUserType.Text = "学校地址（该地址白天没人，请尽量安排其他时间送货）";
                        break;
                    default:
                        lbSaleUserType.Text = znStr;
                        break;
                }

                // Only the "upmon" request shows the price-change controls, which is what lets
                // butUpMoney_Click be reached.
                if (option == "upmon")//如果是修改客户订单价格，才呈现出来
                {
                    drOption.Visible = true;
                    txtMoney.Visible = true;
                    butUpMoney.Visible = true;
                }

                //显示返利报表信息
                #region 显示返利报表信息
                if (orderModel.FromWhere!=null&&!orderModel.FromWhere.Equals("0")&&!orderModel.FromWhere.Equals(""))
                {
                    // The rebate panel appears only for referred orders, with the same FromWhere
                    // test that ModfiyOrderStatus uses.
                    pan.Visible = true;
                    if (orderModel.OrderStatus.Equals(((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)3).GetHashCode()))
                    {
                        lblSuccessTime.Text = orderModel.SuccessTime.ToString();
                    }
                    else
                    {
                        lblSuccessTime.Text = "无";
                    }
                    // The referrer name is URL-encoded for the query string and then
                    // attribute-encoded for the href. The visible text is HTML-encoded separately.
                    lblFromWhere.Text = HttpUtility.HtmlEncode(orderModel.FromWhere)+"&nbsp;<a href='../../../shopaalliance/admin/sa_rebate/earnings_list.aspx?q_MemberName="+HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(orderModel.FromWhere))+"'>查看该用户报表</a>";
                    // The raw FromWhere goes into a hidden field so that butUpMoney_Click can look
                    // up the referrer's rate after a postback.
                    hfFromWhere.Value = orderModel.FromWhere;
                    lblRebateMoney.Text = string.Format("{0:c2}", orderModel.RebateMoney);
                    // RebateStatus codes 0, 1 and 2 become texts, and any other value is shown as
                    // its number.
                    string statu = orderModel.RebateStatus.ToString();
                    switch (statu)
                    {
                        case "0":
                            statu = "等待核算返利";
                            break;
                        case"1":
                            statu = "不参与本次返利";
                            break;
                        case"2":
                            statu = "参与本次返利";
                            break;
                    }
                    lblRebateStatus.Text = statu;
                    lblEarningsTime.Text = orderModel.EarningsTime.ToString();
                    if (orderModel.OrderStatus.Equals(((QuameLor.Web.UI.OrdersStatusEnum.OrderStatu)3).GetHashCode()))
                    {
                        lblRebateTime.Text = orderModel.RebateTime.ToString();
                    }
                    else
                    {
                        lblRebateTime.Text = "无";
                    }                   
                }
                else
                {
                    // "0" in this label means no referrer, and butUpMoney_Click tests this exact
                    // text to skip the rebate recalculation.
                    lblFromWhere.Text ="0";
                }
                #endregion
            }
        }

        /// <summary>
        /// 根据地址返回城市地址的组合
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        private string GetAddress(string province, string city,string area)
        {
            // Looks up each of the three region ids separately and joins the names found. For
            // example, all three found gives "A-B-C", and a missing area gives "A-B-" with the
            // trailing dash. A non-numeric id throws FormatException in Convert.ToInt32.
            string ss = string.Empty;
            QuameLor.BLL.SystemInfo.Provinces bll = new QuameLor.BLL.SystemInfo.Provinces();
            QuameLor.Model.SystemInfo.Provinces model = new QuameLor.Model.SystemInfo.Provinces();

            model = bll.GetModel(Convert.ToInt32(province));

            if (model != null)
            {
                ss += model.CityName + "-";
            }
            model = bll.GetModel(Convert.ToInt32(city));
            if (model != null)
            {
                ss += model.CityName + "-";
            }
            model = bll.GetModel(Convert.ToInt32(area));
            if (model != null)
            {
                ss += model.CityName;
            }
            return ss;
        }
        /// <summary>
        /// 返回支付方式和支付款
        /// </summary>
        /// <returns></returns>
        private string PaymentType(string PaymentTypeId)
        {
            // An empty id or an unknown platform gives an empty string. Otherwise Tmgarden "1"
            // marks the platform as online and anything else as offline, followed by its name.
            if (PaymentTypeId != "")
            {
                QuameLor.BLL.SystemInfo.TerraceManage bll = new QuameLor.BLL.SystemInfo.TerraceManage();
                QuameLor.Model.SystemInfo.TerraceManage model = new QuameLor.Model.SystemInfo.TerraceManage();
                model = bll.GetModelById(QuameLor.Common.Common.StringHelper.StringToInt(PaymentTypeId));
                if (model != null)
                {
                    return (model.Tmgarden == "1" ? "在线支付 - " : "线下支付 - ") + model.Tmname;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 订单详情列表
        /// </summary>
        /// <param name="orderId"></param>
        private void OrdersProduct(int orderId)
        {
            // Builds the product table for one order: one row per order line, then a totals row
            // spanning all six columns, and the paging bar after the table.
            QuameLor.Common.WebPage.Table thelist = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Order.OrderProduct listBll = new QuameLor.BLL.Order.OrderProduct();
            QuameLor.Common.DataBase.DataByPage dataByPage = listBll.GetListByPage(" and OrderId=" + orderId);

            thelist.AddHeadCol("", "商品名称");
            thelist.AddHeadCol("", "单价");
            thelist.AddHeadCol("", "数量");
            thelist.AddHeadCol("", "样式");
            thelist.AddHeadCol("", "尺码");
            thelist.AddHeadCol("", "小计(单位：元)");
            thelist.AddRow();

            // A null reader means the query returned nothing usable, and only the not-found
            // message is shown.
            if (dataByPage.DataReader != null)
            {
                using (System.Data.SqlClient.SqlDataReader dr = dataByPage.DataReader)
                {
                    double sumPrice = 0;
                    int sumInte = 0;
                    QuameLor.Web.UI.SysParameter syspara = new QuameLor.Web.UI.SysParameter();   //即时获取系统参数
                    QuameLor.BLL.Product.ProductInfo productBLL = new QuameLor.BLL.Product.ProductInfo();
                    QuameLor.Model.Product.ProductInfo productModel = new QuameLor.Model.Product.ProductInfo();
                    if (dr != null)
                        while (dr.Read())
                        {
                            productModel = new QuameLor.Model.Product.ProductInfo();
                            // A product is looked up for every line. When it no longer exists
                            // there is no link, and the row is labelled as deleted.
                            productModel = productBLL.GetModel(int.Parse(dr["ProId"].ToString()));
                            string tourl = "";
                            if (productModel!=null)
                            {
                                tourl = "../../product/product_content.aspx?q_proId=" + dr["ProId"].ToString();
                            }

                            
                            // Type codes 0, 1 and 2 get a bracketed label, and other values are
                            // shown as stored.
                            string ctype = dr["Type"].ToString().Trim();

                            switch (ctype)
                            {
                                case "0":
                                    ctype = "(普通)";
                                    break;
                                case "1":
                                    ctype = "(礼包)";
                                    break;
                                case "2":
                                    ctype = "(特惠)";
                                    break;
                                default:
                                    break;
                            };
                            if (tourl.Equals(""))
                            {
                                ctype = "(该商品已被删除)";
                                thelist.AddCol(HttpUtility.HtmlEncode(dr["ProName"].ToString())+ctype);
                            }
                            else
                            {
                                // The span and hidden div share the ProId suffix (tooltip_N and
                                // data_tooltip_N), which lets page script pair each name with its
                                // image under PicHttp.
                                thelist.AddCol("<span id=\"tooltip_" + dr["ProId"].ToString() + "\" class=\"tooltip pic_tooltip\"><a href=\"" + tourl + "\">" + HttpUtility.HtmlEncode(dr["ProName"].ToString()) + "</a>" + ctype + "</span><div id=\"data_tooltip_" + dr["ProId"].ToString() + "\" style=\"display:none;\"><img src=\"" + syspara.PicHttp + dr["ProImg"].ToString() + "\"></div>");
                            }
                            
                            // Both "0" and "-0" count as no points, and such lines show only the
                            // price.
                            if (dr["ParvalueAndInte"].ToString().Equals("0") || dr["ParvalueAndInte"].ToString().Equals("-0"))
                            {
                                thelist.AddCol(string.Format("{0:c2}", dr["ProPrice"]));
                            }
                            else
                            {
                                thelist.AddCol(string.Format("{0:c2}  {1}积分", dr["ProPrice"], dr["ParvalueAndInte"].ToString()));
                            }                                
                            
                            thelist.AddCol(dr["ProNum"].ToString());
                            thelist.AddCol(HttpUtility.HtmlEncode(dr["ProColor"].ToString()));
                            thelist.AddCol(HttpUtility.HtmlEncode(dr["ProYardage"].ToString()));
                            if (dr["ParvalueAndInte"].ToString().Equals("0")||dr["ParvalueAndInte"].ToString().Equals("-0"))
                            {
                                // The subtotal is unit price times quantity. For example, 12.5 × 3
                                // shows 37.50 in the culture's currency.
                                thelist.AddCol(string.Format("{0:c2}", Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString())));
                            }
                            else
                            {
                                // The points shown in the subtotal column are the line's
                                // ParvalueAndInte as stored, not multiplied by the quantity.
                                thelist.AddCol(string.Format("{0:c2}  {1}积分", Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString()),Convert.ToInt32(dr["ParvalueAndInte"].ToString())));
                            }
                            thelist.AddRow();

                            sumPrice += (Convert.ToDouble(dr["ProPrice"].ToString()) * Convert.ToDouble(dr["ProNum"].ToString()));
                            // The points total adds each line's stored value once. Convert.ToInt32
                            // turns "-0" into 0, and a value with decimals throws FormatException.
                            sumInte += Convert.ToInt32(dr["ParvalueAndInte"].ToString());
                        }
                    // The footer spans 6 columns, matching the six headers. The points part is
                    // added only when the total is non-zero.
                    if (sumInte.Equals(0))
                    {
                        thelist.AddCol("6", "<div id='div1' width='100%' style='padding-right:77px;' align='right'>本页金额合计：" + string.Format("{0:c2}", sumPrice) + "</div>");
                    }
                    else
                    {
                        thelist.AddCol("6", "<div id='div1' width='100%' align='right'>本页金额合计：" + string.Format("{0:c2}", sumPrice) + "+本页积分合计：" + sumInte + "分</div>");
                    }
                    thelist.AddRow();                    
                    string result = thelist.GetTable() + dataByPage.PageToolBar;
                    dataByPage.Dispose();
                    dataByPage = null;
                    litData.Text = result;
                }
            }
            else
            {
                litData.Text = "没有找到该订单的商品信息";
            }
        }
        /// <summary>
        /// 返回付款记录
        /// </summary>
        /// <param name="orderId"></param>
        protected string GetMoneyList(string orderId)
        {
            QuameLor.Common.WebPage.Table thelist = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Order.PaymentMoney payMentBll = new QuameLor.BLL.Order.PaymentMoney();
            // Single quotes in the order number are doubled so the value stays inside the SQL
            // string literal.
            QuameLor.Common.DataBase.DataByPage dataByPage = payMentBll.GetList(" 1=1 and orderid='" + orderId.Replace("'", "''") + "'");

            thelist.AddHeadCol("", "客户名称");
            thelist.AddHeadCol("", "交易时间");
            thelist.AddHeadCol("", "交易方式");
            thelist.AddHeadCol("", "交易金额");
            thelist.AddHeadCol("", "备注/说明");
            thelist.AddRow();
            if (dataByPage.DataReader != null)
            {
                while (dataByPage.DataReader.Read())
                {
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["username"].ToString()));
                    // The "yyy" pattern prints the full year for four-digit years, so dates read
                    // like yyyy-MM-dd.
                    thelist.AddCol(DateTime.Parse(dataByPage.DataReader["gatheringdate"].ToString()).ToString("yyy-MM-dd"));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["PresentTicket"].ToString()));
                    thelist.AddCol(string.Format("{0:c2}", dataByPage.DataReader["gatheringmoney"]));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["remark"].ToString()));
                    thelist.AddRow();
                }
            }
            // Unlike the other two lists, this one returns the table without the paging bar.
            string result = thelist.GetTable();
            dataByPage.Dispose();
            dataByPage = null;
            return result;
        }
        /// <summary>
        /// 返回发送单记录
        /// </summary>
        /// <param name="orderId"></param>
        protected string GetConsignList(string orderId)
        {
            QuameLor.Common.WebPage.Table thelist = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Order.ConsignMent consignMentBll = new QuameLor.BLL.Order.ConsignMent();
            // Quotes in the order number are doubled in the same way as in GetMoneyList.
            QuameLor.Common.DataBase.DataByPage dataByPage = consignMentBll.GetList(" 1=1 and orderid='" + orderId.Replace("'", "''") + "'");

            thelist.AddHeadCol("", "客户名称");
            thelist.AddHeadCol("", "收/发货时间");
            thelist.AddHeadCol("", "快递公司");
            thelist.AddHeadCol("", "快递单号");
            thelist.AddHeadCol("", "经办人");
            thelist.AddHeadCol("", "备注/说明");
            thelist.AddHeadCol("", "类型");
            thelist.AddRow();
            if (dataByPage.DataReader != null)
            {
                while (dataByPage.DataReader.Read())
                {
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["username"].ToString()));
                    thelist.AddCol(DateTime.Parse(dataByPage.DataReader["consignmentdate"].ToString()).ToString("yyy-MM-dd"));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["expresscompany"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["expressoddnumbers"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["consignmentpeople"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["remark"].ToString()));
                    // Type "0" is shown as a shipment and every other value as a return.
                    thelist.AddCol(dataByPage.DataReader["consignmenttype"].ToString() == "0" ? "发货" : "退货");
                    thelist.AddRow();
                }
            }
            string result = thelist.GetTable() + dataByPage.PageToolBar;
            dataByPage.Dispose();
            dataByPage = null;
            return result;
        }
        /// <summary>
        /// 订单操作记录
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        private string GetOrderOptionList(string orderId)
        {
            QuameLor.Common.WebPage.Table thelist = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Order.OrdersOperation musBll = new QuameLor.BLL.Order.OrdersOperation();
            QuameLor.Common.DataBase.DataByPage dataByPage = musBll.GetList(" 1=1 and OrdersId='" + orderId.Replace("'", "''") + "'");

            thelist.AddHeadCol("", "序号");
            thelist.AddHeadCol("", "订单号");
            thelist.AddHeadCol("", "操作人");
            thelist.AddHeadCol("", "操作类型");
            thelist.AddHeadCol("", "操作时间");
            thelist.AddHeadCol("", "登录IP");
            thelist.AddRow();
            if (dataByPage.DataReader != null)
            {
                // A missing or invalid pageindex is treated as page 1.
                int index = PageRequest.GetInt("pageindex");
                if (index < 1)
                {
                    index = 1;
                }

                int i = 0;
                string n;
                while (dataByPage.DataReader.Read())
                {
                    i++;
                    // Row numbers continue across pages as if each page holds 15 rows. For
                    // example, page 3, row 2 shows 32.
                    n = (15 * (index - 1) + i).ToString();
                    thelist.AddCol(n);
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["OrdersId"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["OperationMerber"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["OperationType"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["OperationTime"].ToString()));
                    thelist.AddCol(HttpUtility.HtmlEncode(dataByPage.DataReader["OperationIP"].ToString()));
                    thelist.AddRow();
                }
            }
            string result = thelist.GetTable() + dataByPage.PageToolBar;
            dataByPage.Dispose();
            dataByPage = null;
            return result;
        }

        /// <summary>
        /// 根据快递公司Id返回快递公司名称
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string Courier(int id)
        {
            // Returns the delivery company's Name for the id, or an empty string when no company
            // is found.
            string str = string.Empty;
            Deliver bll = new Deliver();
            Model.Product.Deliver model = bll.GetModelByID(id);
            if (model != null)
            {
                str = model.Name;
            }
            return str;
        }
        /// <summary>
        /// 初始操作按钮
        /// </summary>
        /// <param name="id"></param>
        private void InitWebControl(int id)
        {
            // Enables and targets the action links for the order's current state. Most actions
            // point back to this page with an option value, which Page_Load turns into a
            // ModfiyOrderStatus call. When the order is missing, all states stay 0, OrderIds stays
            // empty, and the state-0 links are enabled.
            QuameLor.BLL.Order.Orders orderBll = new QuameLor.BLL.Order.Orders();
            QuameLor.Model.Order.Orders orderModel = orderBll.GetModel(id);

            int OrderStatus = 0;    //表示订单状态
            int PaymentStatus = 0;  //表示付款状态
            int OgisticsStatus = 0; //表示发货状态
            int PaymentType = 0;   //代表付款方式
            string OrderIds = "";   //用于URL操作时候的判断

            if (orderModel != null)
            {
                OrderStatus = int.Parse(orderModel.OrderStatus.ToString());
                PaymentStatus = int.Parse(orderModel.PaymentStatus.ToString());
                OgisticsStatus = int.Parse(orderModel.OgisticsStatus.ToString());
                // PaymentType is parsed with int.Parse, which throws on an empty or non-numeric
                // value.
                PaymentType = int.Parse(orderModel.PaymentType);
                OrderIds = orderModel.OrderId;
            }

            // The cancel link is always given a URL here. Later states disable it rather than
            // clear it.
            hlCancelConfirm.NavigateUrl = "order_order_info.aspx?OrderId=" + id + "&option=cancel&OId=" + OrderIds;

            switch (OrderStatus)
            {
                // In state 0 the order can still be edited, repriced through "upmon", or
                // confirmed.
                case 0:
                    {
                        hlModfiyOrder.Enabled = true;
                        hlConfirmOrder.Enabled = true;
                        hlOrderMoney.Enabled = true;

                        hlModfiyOrder.NavigateUrl = "order_modify.aspx?OrderId=" + id;
                        hlOrderMoney.NavigateUrl = "order_order_info.aspx?OrderId=" + id+"&option=upmon&OId=" + OrderIds;
                        hlConfirmOrder.NavigateUrl = "order_order_info.aspx?OrderId=" + id + "&option=confirm&OId=" + OrderIds;
                        break;
                    }
                case 1:
                    {
                        // Payment types 39, 40 and 41 go straight to the logistics actions
                        // whatever the payment status. Other types need PaymentStatus 1 first.
                        if (PaymentType.Equals(39) || PaymentType.Equals(40) || PaymentType.Equals(41))
                        {
                            OptionOgisticsStatus(OgisticsStatus, PaymentStatus, id, OrderIds);
                        }
                        else
                            if (PaymentStatus.Equals(1))
                            {
                                OptionOgisticsStatus(OgisticsStatus, PaymentStatus, id, OrderIds);
                            }
                            else if (PaymentStatus.Equals(0))
                            {
                                //会员以线下支付的订单未付款时，登记银行汇款
                                QuameLor.Model.SystemInfo.TerraceManage terrace = new QuameLor.BLL.SystemInfo.TerraceManage().GetModelById(PaymentType);
                                // The bank-transfer link appears only for unpaid orders on a
                                // platform whose Tmgarden is not "1" and whose UserId still has a
                                // member account.
                                if (terrace != null && terrace.Tmgarden != "1" && new QuameLor.BLL.Member.MemberAccount().Exists(orderModel.UserId))
                                {
                                    hlBankPay.Enabled = true;
                                    hlBankPay.NavigateUrl = "order_bank_pay.aspx?OrderId=" + id;
                                }
                            }
                        break;
                    }
                // States 2 and 3 only disable cancelling, so those orders get no new action links.
                case 2:
                    {
                        //付收，快递，发取消，取消
                        hlCancelConfirm.Enabled = false;
                        break;
                    }
                case 3:
                    {
                        //交易完成                        
                        hlCancelConfirm.Enabled = false;
                        break;
                    }
            }
        }
        /// <summary>
        /// 根据OgisticsStatus变换按钮的值
        /// </summary>
        /// <param name="OgisticsStatus"></param>
        /// <param name="PaymentStatus"></param>
        /// <param name="id"></param>
        private void OptionOgisticsStatus(int OgisticsStatus, int PaymentStatus, int id, string OrderId)
        {
            // Each logistics value enables the link for the next step. Value 0 leads to "dis", 1
            // to the consignment page, 2 to "cusover" or a return, and 3 hands over to the payment
            // links.
            switch (OgisticsStatus)
            {
                case 0:
                    {
                        //配货，收货，签收
                        
                        hlDistribution.Enabled = true;
                        hlDistribution.NavigateUrl = "order_order_info.aspx?OrderId=" + id + "&option=dis&OId=" + OrderId;
                        break;
                    }
                case 1:
                    {
                        //付收，签收
                        
                        hlConsignment.Enabled = true;
                        hlConsignment.NavigateUrl = "order_consignment.aspx?OrderId=" + id;
                        break;
                    }
                case 2:
                    {
                        //付收，快递，签收
                        hlSign.Enabled = true;
                        hlReturned.Enabled = true;

                        hlSign.NavigateUrl = "order_order_info.aspx?OrderId=" + id + "&option=cusover&OId=" + OrderId;
                        hlReturned.NavigateUrl = "order_back_consignment.aspx?OrderId=" + id;
                        // Once the logistics value is 2, cancelling is disabled in addition to
                        // enabling the sign and return links.
                        hlCancelConfirm.Enabled = false;
                        break;
                    }
                case 3:
                    {
                        //配货，收货
                        
                        OptionPaymentStatu(PaymentStatus, id, OrderId);
                        break;
                    }
                default:
                    // Any value outside 0 to 3 disables the three main logistics links.
                    hlDistribution.Enabled = false;
                    hlConsignment.Enabled = false;
                    hlSign.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// 根据PaymentStatu变换按钮的值
        /// </summary>
        /// <param name="PaymentStatu"></param>
        private void OptionPaymentStatu(int PaymentStatu, int id, string OrderId)
        {
            // An unpaid order at this point gets the cash-payment link. A paid one gets the "over"
            // link that completes the trade, and cancelling is disabled.
            switch (PaymentStatu)
            {
                case 0:
                    {
                        //配货，收货
                        hlCash.Enabled = true;
                        hlCash.NavigateUrl = "order_cash_pay.aspx?OrderId=" + id;
                        break;
                    }
                case 1:
                    {
                        //配货，收货
                        hlSquare.Enabled = true;
                        hlSquare.NavigateUrl = "order_order_info.aspx?OrderId=" + id + "&option=over&OId=" + OrderId;
                        hlCancelConfirm.Enabled = false;
                        break;
                    }
            }
        }
        /// <summary>
        /// 根据Id返回订单号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string GetOrderId(int id)
        {
            // Returns the order-number text for a numeric id, or an empty string when the order is
            // missing.
            QuameLor.BLL.Order.Orders bll = new QuameLor.BLL.Order.Orders();
            QuameLor.Model.Order.Orders model = bll.GetModel(id);
            if (model != null)
            {
                return model.OrderId;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 根据Id返回UserName
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected string GetUserIdByuId(int uid)
        {
            // Returns the member's UserId for a numeric uid, or a fixed "no such user" text.
            QuameLor.BLL.Member.MemberAccount mBll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.Model.Member.MemberAccount mModel = mBll.GetModel(uid);
            if (mModel != null)
            {
                return mModel.UserId;
            }
            else
            {
              return "无此用户";  
            } 
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id"></param>
        protected void DeleteOrder(int id)
        {
            QuameLor.BLL.Order.Orders ordersBll = new QuameLor.BLL.Order.Orders();
            try
            {                
                // Any exception from Delete is caught and shown only as the generic failure
                // message.
                ordersBll.Delete(id);
                ltlMsg.Text = "操作成功，已删除该订单";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            catch
            {
                ltlMsg.Text = "操作失败";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg"></param>
        protected void ShowMes(string msg)
        {
            // The message panel always uses the success style.
            ltlMsg.Text = msg;
            pnlMsg.Visible = true;
            pnlMsg.CssClass = "actionOk";
        }
        /// <summary>
        /// 删除订单留言
        /// </summary>
        /// <param name="id"></param>
        protected void DeleteLeave(string id)
        {
            QuameLor.BLL.Order.OrderLeave ordersBll = new QuameLor.BLL.Order.OrderLeave();            
            // "ok" is written only when Delete returns without throwing, and Page_Load then ends
            // the response.
            ordersBll.Delete(id);
            Response.Write("ok");
        }

        protected void butUpMoney_Click(object sender, EventArgs e)
        {
            // An empty amount does nothing. A non-numeric amount makes decimal.Parse throw.
            if (this.txtMoney.Text != "")
            {                
                decimal money = decimal.Parse(QuameLor.Common.Common.StringHelper.InputTexts(txtMoney.Text.Trim()));           
                // hidOId was set by getOrders, and on an "upmon" postback it was just refreshed by
                // Page_Load.
                int id = int.Parse(this.hidOId.Value);
                // "-" and "+" adjust the displayed total, and any other selection makes the
                // entered amount the new price. For example, with ￥100.00 shown, "-" and 15 give
                // 85.
                if (drOption.SelectedValue.Equals("-"))
                {
                    money = decimal.Parse(lbOrderTotalPrice.Text.Replace("￥", "").Trim()) - money;
                }
                else if (drOption.SelectedValue.Equals("+"))
                {
                    money = decimal.Parse(lbOrderTotalPrice.Text.Replace("￥", "").Trim()) + money;
                }


                QuameLor.BLL.Order.Orders orderBll = new QuameLor.BLL.Order.Orders();
                // The new amount is stored in FanlPrice. FactPrice is left unchanged, and rank
                // checks on completion prefer FanlPrice when it is non-zero.
                if (orderBll.Amend(id, "FanlPrice", money) > 0)
                {
                    #region 修改返利金额
                    // The rebate is recalculated only for referred orders, using the "0" marker
                    // that OrderInfo writes.
                    if (lblFromWhere.Text!="0")
                    {
                        Decimal Rate=new Decimal(0);
                        Decimal actualMoney=new Decimal(0);
                        QuameLor.BLL.ShopAalliance.Member.MemberAccount maBLL = new QuameLor.BLL.ShopAalliance.Member.MemberAccount();
                        Model.ShopAalliance.Member.MemberAccount maModel = new Model.ShopAalliance.Member.MemberAccount();
                        // The referrer's account is found by the FromWhere name. A missing account
                        // leaves Rate at 0, so the rebate becomes 0.
                        maModel = maBLL.GetPwdModel(hfFromWhere.Value);
                        if(maModel!=null)
                        {
                            Rate = decimal.Parse(maModel.Rate.ToString());
                        }
                        // Rate is a percentage. For example, Rate 5 on a price of 85 gives a
                        // RebateMoney of 4.25.
                        actualMoney = Rate / 100 * money;
                        if (orderBll.Amend(id, "RebateMoney", actualMoney) == 0)
                        {
                            Script.AlertAndRedirect("价格修改失败！", "order_order_info.aspx?OrderId=" + id);
                        }
                    }
                    #endregion

                    #region 添加订单操作日志
                    QuameLor.BLL.Order.OrdersOperation operBLL = new QuameLor.BLL.Order.OrdersOperation();
                    QuameLor.Model.Order.OrdersOperation operModel = new QuameLor.Model.Order.OrdersOperation();
                    // The log uses the order number shown on the page, which OrderInfo filled from
                    // the order row.
                    operModel.OrdersId = blOrderNo.Text.Trim();
                    operModel.OperationMerber = AdministrorManager.Get().AdminName + "(管理员)";
                    operModel.OperationType = "修改订单价格";
                    operModel.OperationTime = System.DateTime.Now;
                    operModel.OperationIP = Request.UserHostAddress;
                    // The success alert appears only when the log row is added. Otherwise the
                    // handler ends without an alert or redirect.
                    if (operBLL.Add(operModel) > 0)
                    {
                        Script.AlertAndRedirect("价格修改成功！", "order_order_info.aspx?OrderId=" + id);
                    }
                    #endregion
                }
                else
                {
                    Script.AlertAndRedirect("价格修改失败！", "order_order_info.aspx?OrderId=" + id);
                }
            }
        }

        /// <summary>
        /// 替换时间
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string replaceDateTimeInput(string name, string value)
        {
            // Fills a template whose DateTime, Date or Time markers are replaced, in order, by
            // comma-separated values. For example, the name "Deliver Date at Time" with the value
            // "Mon,9" gives "Deliver Mon at 9". A name with no marker comes back unchanged, and a
            // null name throws at Contains.
            string section = string.Empty;
            string type = string.Empty;
            if (name.Contains("DateTime"))
            {
                type = "DateTime";
            }
            else if (name.Contains("Date"))
            {
                type = "Date";
            }
            else if (name.Contains("Time"))
            {
                type = "Time";
            }
            if (!string.IsNullOrEmpty(type))
            {
                // "$" is removed first so it can serve as the slot separator. "DateTime" is
                // replaced before "Date" and "Time" so that it counts as a single slot.
                section = name.Replace("$", "").Replace("DateTime", "$").Replace("Date", "$").Replace("Time", "$");
                string[] valueSection = value.Split(',');
                string[] nameSection = section.Split('$');
                name = string.Empty;
                for (int i = 0; i < nameSection.Length; i++)
                {
                    // Values fill slots left to right and are HTML-encoded. Nothing is added after
                    // the last text part, extra values are dropped, and missing values leave their
                    // slot empty.
                    name += nameSection[i] + ((valueSection.Length > i && i < nameSection.Length - 1) ? HttpUtility.HtmlEncode(valueSection[i]) : "");
                }
            }

            return name;
        }
    }
}
