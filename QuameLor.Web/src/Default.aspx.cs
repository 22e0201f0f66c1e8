/*
 * Sends a member who is paying a pending order to the Alipay gateway. It first picks the payment
 * platform record that is enabled and has 支付宝 in its name. It then checks that the OrderId query
 * value names an order still awaiting payment. It fills the gateway parameters from that record
 * and the order, and redirects to the URL that AlipayService builds. Any failed check writes an
 * alert script that sends the top window back to the member center and ends the response, so the
 * later steps always have both a platform record and a valid order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
using sp = QuameLor.Web.UI.SysParameter;
using QuameLor.Common.WebPage;

public class _Default : System.Web.UI.Page
{
    /// <summary>
    /// Supplies the site address and virtual path that every return, notify and fallback URL below
    /// is built from.
    /// </summary>
    sp sp = new sp();

    protected void Page_Load(object sender, EventArgs e)
    {
        #region (支付宝)确认支付参数正确性

        QuameLor.Model.SystemInfo.TerraceManage mModel = null;
        // Every platform record is loaded, and the loop keeps overwriting mModel. If several
        // records qualify, the last qualifying one in the list is used.
        List<QuameLor.Model.SystemInfo.TerraceManage> mModelList = new QuameLor.BLL.SystemInfo.TerraceManage().GetAll();

        for (int i = 0; i < mModelList.Count; i++)
        {
            // A record qualifies only when Tmgarden is exactly "1" and its name contains 支付宝.
            if (mModelList[i].Tmgarden == "1" && mModelList[i].Tmname.Contains("支付宝"))
                mModel = mModelList[i];
        }

        if (mModel == null)
        {
            this.Response.Write("<script>alert('请您与网站管理员联系，此网站还没有安装支付宝接口。');top.location.href='" + sp.SiteHttp + sp.DummyPaht + "membercenter/';</script>");
            // Response.End stops the page here, so the later reads of mModel never see null.
            this.Response.End();
        }

        string order_id = PageRequest.GetQueryString("OrderId");

        if (string.IsNullOrEmpty(order_id))
        {
            this.Response.Write("<script>alert('非法调用支付宝接口。');top.location.href='" + sp.SiteHttp + sp.DummyPaht + "membercenter/';</script>");
            this.Response.End();
        }

        QuameLor.Model.Order.Orders order = new QuameLor.BLL.Order.Orders().GetModel(order_id);
        // Only an order still in the 等待付款 status passes. A missing order, or one that is paid or
        // cancelled, gets the alert instead.
        if (order == null || order.OrderStatus != (int)QuameLor.Web.UI.OrdersStatusEnum.OrderStatu.等待付款)
        {
            this.Response.Write("<script>alert('非法调用支付宝接口（原因：订单无效或者已经过期）。');top.location.href='" + sp.SiteHttp + sp.DummyPaht + "membercenter/';</script>");
            this.Response.End();
        }

        #endregion

        #region 参数
        //合作伙伴ID
        string uid = mModel.Tmseller;
        //与合作伙伴之间的验证key
        string key = mModel.Tmkey;
        //收款方的邮箱30字符
        string email = mModel.Tmaccount;
        // 页面纯静天[控制器行为方法]：<%callback_action%>的JS回调函数（用于跨域调用预留）
        string callback_action = sp.SiteHttp + sp.DummyPaht + "onlinepayment/alipay/return_url.aspx";

        // The notify and return addresses are absolute URLs, so SiteHttp and DummyPaht must
        // together form the public root of the site.
        string notify = sp.SiteHttp + sp.DummyPaht + "onlinepayment/alipay/notify_url.aspx";
        string notify_action = sp.SiteHttp + sp.DummyPaht + "default.aspx";
        
        
        // The charset and sign type are passed to AlipayService together with the partner key.
        string input_charset = "utf-8";
        string sign_type = "MD5";

        //订单号ID（确保唯一）
        string out_trade_no = order_id;
        //订单名称
        string subject = "订单号:" + order_id;
        //支付描述（可空）
        string body = sp.WebSiteName + "订单号" + order_id + "应支付的货款";
        //付款金额
        string total_fee = string.Format("{0:f2}", order.FactPrice);
        //商品展示地址
        string show_url = "0.00";
        //物流配送方式:POST(平邮)、EMS(EMS)、EXPRESS(其他快递)
        string transport_type = "EXPRESS";
        //payment_type
        string payment_type = "SELLER_PAY";
        string quantity = "1";  //商品数量，建议默认为1，不改变值，把一次交易看成是一次下订单而非购买一件商品。
        string price = "";                        //商品单价

        string body1 = "";    //物流费

        string seller_address = "";       //卖家地址    

        string seller_name = "";          //卖家姓名    

        string seller_mobile = "";        //卖家手机

        string seller_email = "";         //卖家Email

        //------buyer---

        string buyer_address = "";        //买家地址

        string buyer_name = "";           //买家姓名

        string buyer_mobile = "";         //买家手机

        string buyer_email = "";          //买家Email

        string extend_param = "";

        string extra_common_param = "";

        string extend_field = "";

        //AlipayClass.AlipayService服务类
        AlipayClass.AlipayService aliapy = new AlipayClass.AlipayService(uid, email, callback_action, notify, notify_action, out_trade_no, subject, body, total_fee, show_url, transport_type, payment_type, quantity, price, body1, seller_address, seller_name, seller_mobile, seller_email, buyer_address, buyer_name, buyer_mobile, buyer_email, extend_param, extra_common_param, extend_field, key, input_charset, sign_type);
        #endregion

        //construct alipay URL
        string alipayurl = aliapy.Create_url();
        // The member leaves the site for the gateway URL. Payment results come back through the
        // return and notify pages above.
        this.Response.Redirect(alipayurl);
    }
}
