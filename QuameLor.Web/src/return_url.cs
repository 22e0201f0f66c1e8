/*
 * Handles the browser's return from an Alipay payment. It finds the enabled payment platform whose
 * name contains 支付宝, verifies the returned query string through AlipayNotify using that platform's
 * seller and key, and marks the order as paid when the trade status is WAIT_SELLER_SEND_GOODS or
 * TRADE_FINISHED. Marking an order paid takes three steps in order: add a PaymentMoney record, add
 * an OrdersOperation entry, then set the order's PaymentStatus; the later steps run only after the
 * payment record was added. Each outcome is reported with an alert script, and for those trade
 * statuses the alert is followed by a redirect. GetRequestGet supplies the name=value pairs passed
 * to AlipayNotify.
 */
using QuameLor.BLL.Member;
using QuameLor.BLL.Order;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Model.Member;
using QuameLor.Model.Order;
using QuameLor.Model.SystemInfo;
using QuameLor.Web.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;

public class return_url : System.Web.UI.Page
{
    /// <summary>
    /// 站点配置
    /// </summary>
    private SysParameter sp = new SysParameter();


    protected void Page_Load(object sender, EventArgs e)
    {
        QuameLor.Model.SystemInfo.TerraceManage model = null;
        QuameLor.BLL.SystemInfo.TerraceManage wh_bll = new QuameLor.BLL.SystemInfo.TerraceManage();
        List<QuameLor.Model.SystemInfo.TerraceManage> item = wh_bll.GetAll();


        // The loop does not stop at the first match, so when several enabled platforms match, the
        // last one in GetAll order is used.
        for (int i = 0; i < item.Count; i++)
        {
            if (item[i].Tmgarden == "1" && item[i].Tmname.Contains("支付宝"))
            {
                model = item[i];
            }
        }


        if (model == null)
        {
            Response.Write("<script>alert('请您与网站管理员联系，此网站还没有安装支付宝接口。');top.location.href='" + sp.SiteHttp + "';</script>");
            Response.End();
            return;
        }

        string url = sp.SiteHttp;
        string msg = "支付失败！";
        ArrayList sArray = this.GetRequestGet();

        string seller = model.Tmseller;
        string key = model.Tmkey;
        string account = model.Tmaccount;
        // These three settings are fixed here and passed to AlipayNotify along with the platform's
        // seller and key.
        string input_charset = "utf-8";
        string sign_type = "MD5";
        string transport = "https";

        if (sArray.Count > 0)
        {
            AlipayClass.AlipayNotify aliNotify = new AlipayClass.AlipayNotify(sArray, Request.QueryString["notify_id"], seller, key, input_charset, sign_type, transport);
            string responseTxt = aliNotify.ResponseTxt;
            string sign = Request.QueryString["sign"];
            string mysign = aliNotify.Mysign;

            // Both checks must pass: the notify response text must be exactly "true", and the sign
            // query value must equal the signature AlipayNotify computed.
            if (responseTxt == "true" && sign == mysign)
            {
                string trade_no = Request.QueryString["trade_no"];
                string out_trade_no = Request.QueryString["out_trade_no"];
                string price = Request.QueryString["price"];
                string subject = Request.QueryString["subject"];
                string body = Request.QueryString["body"];
                string buyer_email = Request.QueryString["buyer_email"];
                string receive_name = Request.QueryString["receive_name"];
                string receive_address = Request.QueryString["receive_address"];
                string receive_zip = Request.QueryString["receive_zip"];
                string receive_phone = Request.QueryString["receive_phone"];
                string receive_mobile = Request.QueryString["receive_mobile"];
                string trade_status = Request.QueryString["trade_status"];

                int r_count = 0;
                // Any other trade status writes no alert and no redirect.
                if (Request.QueryString["trade_status"] == "WAIT_SELLER_SEND_GOODS" || Request.QueryString["trade_status"] == "TRADE_FINISHED")
                {
                    if (r_count < 1)
                    {
                        // The order id is the subject with the 订单号: prefix removed, e.g. the
                        // subject "订单号: A100" gives "A100".
                        string orderid = PageRequest.GetQueryString("subject").Replace("订单号:", "").Trim();
                        url = sp.SiteHttp+sp.DummyPaht+"membercenter/";
                        msg = "支付失败！请到会员中心重新支付。";

                        if (!string.IsNullOrEmpty(orderid))
                        {
                            QuameLor.BLL.Order.Orders order_bll = new QuameLor.BLL.Order.Orders();
                            QuameLor.Model.Order.Orders order_model = order_bll.GetModel(orderid);
                            // An order that is already marked paid only reports success, so a
                            // repeated return visit adds no second payment record.
                            if (order_model != null && Convert.ToInt32(order_model.PaymentStatus) == (int)OrdersStatusEnum.PaymentStatu.Payment)
                            {
                                msg = "支付成功！";
                            }
                            else if (order_model != null)
                            {
                                QuameLor.Model.Admin.AdminInfo admin = AdministrorManager.Get();
                                QuameLor.BLL.Member.MemberAccount ma_bll = new QuameLor.BLL.Member.MemberAccount();
                                QuameLor.Model.Member.MemberAccount ma_model = ma_bll.GetModel(order_model.UserId);
                                QuameLor.Model.Order.PaymentMoney pm_model = new QuameLor.Model.Order.PaymentMoney();
                                QuameLor.BLL.Order.PaymentMoney pm_bll = new QuameLor.BLL.Order.PaymentMoney();
                                pm_model.OrderId = orderid;
                                pm_model.UserName = order_model.UserId;
                                // FanlPrice is the recorded amount when it is not zero; otherwise
                                // FactPrice is used, e.g. FanlPrice 0 and FactPrice 88.50 records
                                // 88.50.
                                if (!order_model.FanlPrice.Equals(0))
                                {
                                    pm_model.GatheringMoney = decimal.Parse(order_model.FanlPrice.ToString());
                                }
                                else
                                {
                                    pm_model.GatheringMoney = order_model.FactPrice;
                                }
                                pm_model.GatheringDate = DateTime.Now;
                                pm_model.PresentTicket = model.Tmname;
                                pm_model.Remark = model.Tmexpenses;
                                pm_model.NoteDate = DateTime.Now;
                                pm_model.NoteName ="支付宝付款";
                                // The operation log and the status change run only when the
                                // payment record was added. msg switches to success only when
                                // Amend reports at least one row changed.
                                if (pm_bll.Add(pm_model) > 0)
                                {
                                    QuameLor.BLL.Order.OrdersOperation oper_bll = new QuameLor.BLL.Order.OrdersOperation();
                                    QuameLor.Model.Order.OrdersOperation oper_model = new QuameLor.Model.Order.OrdersOperation();
                                    oper_model.OrdersId = pm_model.OrderId;
                                    // The operator text shows whether the order's UserId has a
                                    // member account, e.g. "u1(会员)" or "u1(非会员)".
                                    oper_model.OperationMerber = order_model.UserId + ((ma_model == null) ? "(非会员)" : "(会员)");
                                    oper_model.OperationType = "支付宝付款";
                                    oper_model.OperationTime = DateTime.Now;
                                    oper_model.OperationIP = Request.UserHostAddress;
                                    oper_bll.Add(oper_model);

                                    if (order_bll.Amend(order_model.Id, "PaymentStatus", (int)OrdersStatusEnum.PaymentStatu.Payment) > 0)
                                    {
                                        msg = "支付成功！";
                                    }
                                }
                            }
                        }
                    }

                    // Sent for both outcomes: url points to the member centre, and msg says
                    // success only when the order ended up paid.
                    Response.Write("<script>alert('" + msg + "');top.location.href='" + url + "';</script>");
                }
            }
            else
            {
                //验证失败
                Response.Write("<script>alert('验证失败。');</script>");
                // Response.End stops the page here, so nothing more is written.
                Response.End();
            }

        }
        else
        {
            Response.Write("<script>alert('无返回参数。');</script>");
            Response.End();
        }



    }

    /// <summary>
    /// 获取支付宝GET过来反馈信息
    /// </summary>
    /// <returns></returns>
    public ArrayList GetRequestGet()
    {
        int i = 0;
        ArrayList sArray = new ArrayList();
        NameValueCollection coll;
        coll = Request.QueryString;

        // Every query key, including sign and notify_id, becomes one name=value string in the
        // order AllKeys lists them, e.g. ?a=1&b=2 gives "a=1" and "b=2". A key repeated in the URL
        // gives a single entry with its values joined by commas.
        String[] requestItem = coll.AllKeys;

        for (i = 0; i < requestItem.Length; i++)
        {
            sArray.Add(requestItem[i] + "=" + Request.QueryString[requestItem[i]]);
        }

        return sArray;
    }

}
