/*
 * Receives payment notifications posted by Alipay. It picks the enabled payment platform entry for
 * Alipay to get the partner id and key, gathers every posted form field as name=value pairs, and
 * passes them to AlipayNotify, which gives a remote verification result and a computed signature.
 * Each notification is logged to a file, and the reply is "success" when both the remote result is
 * "true" and the posted sign matches the computed one, otherwise "fail".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AlipayClass;
using QuameLor.BLL.Order;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;

/// <summary>
/// 通知自动跳转处理页面
/// 功能：自动接受支付宝POST的参数，进行判断，并返回处理结果
/// </summary>
public partial class notify_url : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        QuameLor.Model.SystemInfo.TerraceManage model = new QuameLor.Model.SystemInfo.TerraceManage();
        // Among all platform entries, the last one with Tmgarden "1" whose name contains the
        // Alipay name is used.
        List<QuameLor.Model.SystemInfo.TerraceManage> ModelList = new QuameLor.BLL.SystemInfo.TerraceManage().GetAll();
        for (int i = 0; i < ModelList.Count; i++)
        {
            if (ModelList[i].Tmgarden == "1" && ModelList[i].Tmname.Contains("支付宝"))
            {
                model = ModelList[i];
            }
        }
        if (model == null)
        {
            Response.Write("fail");
            Response.End();
            return;
        }

        ArrayList Getparam = GetRequestPost();
        // partner and key come from the platform entry; the charset, signature type and transport
        // are fixed here.
        string partner = model.Tmseller;
        string key = model.Tmkey;
        string seller_email = model.Tmaccount;
        string input_charset = "utf-8";
        string sign_type = "MD5";
        string transport = "https";
        // An empty form gets a plain-text "no notification parameters" reply and is neither
        // verified nor logged.
        if (Getparam.Count > 0)//判断是否有带返回参数
        {
            AlipayNotify aliNotify = new AlipayNotify(Getparam, Request.Form["notify_id"], partner, key,
                                                      input_charset, sign_type, transport);
            string responseTxt = aliNotify.ResponseTxt;//获取远程服务器ATN结果，验证是否是支付宝服务器发来的请求

            string sign = Request.Form["sign"];
            string mysign = aliNotify.Mysign;
            //记录url串
            string log_text = "responseTxt=" + responseTxt + "\n notify_url_log:sign=" + Request.Form["sign"] + "&mysign=" +
                              mysign + "\n notify回来的参数：" + AlipayFunction.Create_linkstring(Getparam);

            // Each notification gets its own log file named after the current time with colons
            // removed, since colons are not allowed in file names.
            AlipayFunction.log_result(Server.MapPath("log/" + DateTime.Now.ToString().Replace(":", "")) + ".txt",
                                      log_text);
            // Both the remote verification and the signature match must hold before the
            // notification is accepted.
            if (responseTxt == "true" && sign == mysign)//验证成功
            {
                string trade_no = Request.Form["trade_no"];
                string orderid = Request.Form["out_trade_no"];
                string total_fee = Request.Form["price"];
                string subject = Request.Form["subject"];
                string body = Request.Form["body"];
                string buyer_email = Request.Form["buyer_email"];
                string trade_status = Request.Form["trade_status"];
                int PaymentMode = 2;

                // Every trade status, including unrecognized ones, gets the same "success" reply,
                // and nothing about the order is changed on this page.
                if (Request.Form["trade_status"] == "WAIT_BUYER_PAY") //等待买家付款
                {
                    Response.Write("success"); //请不要修改或删除
                }
                else if (Request.Form["trade_status"] == "WAIT_SELLER_SEND_GOODS") //买家已付款给中间账户
                {
                    Response.Write("success"); //请不要修改或删除
                }
                else if (Request.Form["trade_status"] == "WAIT_BUYER_CONFIRM_GOODS") //买家已付款给卖家账户
                {
                    Response.Write("success"); //请不要修改或删除
                }
                else if (Request.Form["trade_status"] == "TRADE_FINISHED") //交易成功
                {
                    Response.Write("success"); //请不要修改或删除
                }
                else //其他订单
                {
                    Response.Write("success"); //请不要修改或删除
                }
            }
            else //验证失败
            {
                // Any notification that fails verification is answered with "fail".
                Response.Write("fail");
            }
        }
        else
        {
            Response.Write("无通知参数");
        }
    }

    /// <summary>
    /// 获取支付宝POST过来通知消息，并以“参数名=参数值”的形式组成数组
    /// </summary>
    /// <returns>request回来的信息组成的数组</returns>
    public ArrayList GetRequestPost()
    {
        // Pairs are built in form-key order as name=value with the raw posted value; an empty form
        // gives an empty list.
        int i = 0;
        ArrayList sArray = new ArrayList();
        NameValueCollection coll;
        //Load Form variables into NameValueCollection variable.
        coll = Request.Form;

        // Get names of all forms into a string array.
        String[] requestItem = coll.AllKeys;

        for (i = 0; i < requestItem.Length; i++)
        {
            sArray.Add(requestItem[i] + "=" + Request.Form[requestItem[i]]);
        }
        return sArray;
    }
}
