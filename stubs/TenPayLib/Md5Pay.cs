// Stand-in for the Tenpay helper TenPayLib, written for this project (QuameLor).
// The Tenpay gateway is a payment service that is not rebuilt. Md5Pay keeps what tenpaymd5/md5_pay.aspx calls:
// the payment request's address with its MD5 signature (GetPayUrl), the date and the time stamp it builds the
// transaction number from.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace TenPayLib
{
    /// <summary>
    /// 财付通支付请求（MD5 签名）
    /// </summary>
    public class Md5Pay
    {
        private const string Gateway = "https://www.tenpay.com/cgi-bin/v1.0/pay_gate.cgi";
        private readonly DateTime now = DateTime.Now;

        public string Bargainor_id { get; set; }
        public string Key { get; set; }
        public string Desc { get; set; }
        public long Total_fee { get; set; }
        public string Sp_billno { get; set; }
        public string Attach { get; set; }
        public string Purchaser_id { get; set; }
        public string Return_url { get; set; }
        public string Transaction_id { get; set; }
        public string Spbill_create_ip { get; set; }

        /// <summary>
        /// 交易日期 yyyyMMdd
        /// </summary>
        public string Date
        {
            get { return now.ToString("yyyyMMdd"); }
        }

        /// <summary>
        /// 1970 年以来的秒数（10 位）
        /// </summary>
        public string UnixStamp()
        {
            return ((long)(now.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 支付地址；商户号、密钥为空或交易号不是 28 位时返回 false，url 为错误信息
        /// </summary>
        public bool GetPayUrl(out string url)
        {
            if (string.IsNullOrEmpty(Bargainor_id) || string.IsNullOrEmpty(Key))
            {
                url = "商户号或密钥为空";
                return false;
            }
            if (Transaction_id == null || Transaction_id.Length != 28)
            {
                url = "交易号必须是 28 位";
                return false;
            }
            string signText = "cmdno=1&date=" + Date + "&bargainor_id=" + Bargainor_id + "&transaction_id=" + Transaction_id
                + "&sp_billno=" + Sp_billno + "&total_fee=" + Total_fee + "&fee_type=1&return_url=" + Return_url
                + "&attach=" + Attach + "&spbill_create_ip=" + Spbill_create_ip + "&key=" + Key;
            string sign;
            using (MD5 md5 = MD5.Create())
                sign = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(signText)).Select(b => b.ToString("X2")).ToArray());
            url = Gateway + "?cmdno=1&date=" + Date + "&bank_type=0&desc=" + HttpUtility.UrlEncode(Desc) + "&purchaser_id="
                + HttpUtility.UrlEncode(Purchaser_id) + "&bargainor_id=" + Bargainor_id + "&transaction_id=" + Transaction_id
                + "&sp_billno=" + HttpUtility.UrlEncode(Sp_billno) + "&total_fee=" + Total_fee + "&fee_type=1&return_url="
                + HttpUtility.UrlEncode(Return_url) + "&attach=" + HttpUtility.UrlEncode(Attach) + "&spbill_create_ip="
                + Spbill_create_ip + "&sign=" + sign;
            return true;
        }
    }
}
