/*
 * Builds a Tenpay MD5 payment request for one order and sends the browser to it. On load it reads
 * the order id from the query string, takes the merchant id and key from the enabled payment
 * terrace whose name contains 财付通, and loads the order for its price. These fill an Md5Pay object,
 * whose GetPayUrl yields either the redirect URL or an error text shown, HTML-encoded, in
 * labErrmsg.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TenPayLib;

namespace tenpaymd5
{
    public class md5_pay : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label labErrmsg;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Md5Pay md5 = new Md5Pay();
            QuameLor.Web.UI.SysParameter syspar = new QuameLor.Web.UI.SysParameter();
            string strOrderNo = QuameLor.Common.WebPage.PageRequest.GetQueryString("OrdersID");
            //商户号、密钥取自支付平台中启用的财付通，金额取自保存的订单
            QuameLor.Model.SystemInfo.TerraceManage terrace = new QuameLor.BLL.SystemInfo.TerraceManage().GetAll().Find(t => t.Tmgarden == "1" && t.Tmname.Contains("财付通"));
            QuameLor.Model.Order.Orders order = new QuameLor.BLL.Order.Orders().GetModel(strOrderNo);
            // The terrace supplies the credentials and the order supplies the amount, so both must
            // be found.
            if (strOrderNo == "" || terrace == null || order == null)
            {
                QuameLor.Common.WebPage.Script.AlertAndGoBack("参数错误");
            }
            md5.Bargainor_id = terrace.Tmseller;  //商户号
            md5.Key = terrace.Tmkey;       //密钥
            md5.Desc = md5.Desc = "订单" + strOrderNo;                           //商品描述
            // The fee goes out as an integer count of hundredths, e.g. FactPrice 12.5 gives 1250.
            double dTotalPrice = Convert.ToDouble(order.FactPrice) * 100;
            md5.Total_fee = long.Parse(Convert.ToString(dTotalPrice));                  //商品总金额
            md5.Sp_billno = strOrderNo;       //商家订单号
            md5.Attach = "";                     //商家数据包
            md5.Purchaser_id = "";               //用户ID
            md5.Return_url = syspar.DummyPaht + "payOnLine/tenpay/payresult.aspx";
            // Joins the merchant id, Date and UnixStamp values in that order.
            md5.Transaction_id = md5.Bargainor_id + md5.Date + md5.UnixStamp();           //商家内部交易帐号
            md5.Spbill_create_ip = this.Page.Request.UserHostAddress;

            string strReq = "";

            // Success comes from the return value; strReq holds the URL on success and the error
            // text otherwise.
            if (!md5.GetPayUrl(out strReq))
            {
                this.labErrmsg.Text = Server.HtmlEncode(strReq);
            }
            else
            {
                Response.Redirect(strReq);
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
