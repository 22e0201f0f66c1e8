// Stand-in for the Alipay helper classes (AlipayClass), written for this project (QuameLor).
// The Alipay gateway is a payment service that is not rebuilt. These classes keep what the site calls:
// the request URL with its MD5 signature (AlipayService.Create_url), the signature a callback must carry
// (AlipayNotify.Mysign) and the gateway's answer about the callback's notify_id (AlipayNotify.ResponseTxt).
// The real class asks the gateway over the network; here the answer is "true" only for a notify_id listed,
// one per line, in the file that the environment variable QUAMELOR_ALIPAY_VERIFIED names, outside the site;
// only the tests set it. Without it the answer is always "false", so that no payment is ever recorded
// without a test saying so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace AlipayClass
{
    /// <summary>
    /// 支付宝请求：担保交易（create_partner_trade_by_buyer）的地址，参数按名排序后带 MD5 签名
    /// </summary>
    public class AlipayService
    {
        private const string Gateway = "https://www.alipay.com/cooperate/gateway.do?";
        private readonly SortedDictionary<string, string> para = new SortedDictionary<string, string>(StringComparer.Ordinal);
        private readonly string key;
        private readonly string input_charset;
        private readonly string sign_type;

        public AlipayService(string partner, string seller_email, string return_url, string notify_url, string show_url,
            string out_trade_no, string subject, string body, string price, string logistics_fee, string logistics_type,
            string logistics_payment, string quantity, string unit_price, string logistics_body, string seller_address,
            string seller_name, string seller_mobile, string seller_contact_email, string buyer_address, string buyer_name,
            string buyer_mobile, string buyer_email, string extend_param, string extra_common_param, string extend_field,
            string key, string input_charset, string sign_type)
        {
            this.key = key;
            this.input_charset = input_charset;
            this.sign_type = sign_type;
            string[] names = { "service", "partner", "seller_email", "return_url", "notify_url", "show_url", "out_trade_no",
                "subject", "body", "price", "logistics_fee", "logistics_type", "logistics_payment", "quantity", "unit_price",
                "logistics_body", "seller_address", "seller_name", "seller_mobile", "seller_contact_email", "buyer_address",
                "buyer_name", "buyer_mobile", "buyer_email", "extend_param", "extra_common_param", "extend_field", "_input_charset" };
            string[] values = { "create_partner_trade_by_buyer", partner, seller_email, return_url, notify_url, show_url, out_trade_no,
                subject, body, price, logistics_fee, logistics_type, logistics_payment, quantity, unit_price,
                logistics_body, seller_address, seller_name, seller_mobile, seller_contact_email, buyer_address,
                buyer_name, buyer_mobile, buyer_email, extend_param, extra_common_param, extend_field, input_charset };
            for (int i = 0; i < names.Length; i++)
                if (!string.IsNullOrEmpty(values[i]))
                    para[names[i]] = values[i];
        }

        /// <summary>
        /// 网关地址：排序后的参数（值经 URL 编码）、sign、sign_type
        /// </summary>
        public string Create_url()
        {
            Encoding encoding = Encoding.GetEncoding(input_charset);
            StringBuilder url = new StringBuilder(Gateway);
            foreach (KeyValuePair<string, string> p in para)
                url.Append(p.Key + "=" + HttpUtility.UrlEncode(p.Value, encoding) + "&");
            url.Append("sign=" + AlipayFunction.Sign(para, key, input_charset) + "&sign_type=" + sign_type);
            return url.ToString();
        }
    }

    /// <summary>
    /// 支付宝通知：Mysign 是按收到的参数算出的签名，ResponseTxt 是网关对 notify_id 的答复（"true" 或 "false"）
    /// </summary>
    public class AlipayNotify
    {
        public string Mysign { get; private set; }
        public string ResponseTxt { get; private set; }

        public AlipayNotify(ArrayList inputPara, string notify_id, string partner, string key, string input_charset, string sign_type, string transport)
        {
            SortedDictionary<string, string> para = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string item in inputPara)
            {
                int i = item.IndexOf('=');
                string name = item.Substring(0, i), value = item.Substring(i + 1);
                if (name != "sign" && name != "sign_type" && value != "")
                    para[name] = value;
            }
            Mysign = AlipayFunction.Sign(para, key, input_charset);

            string file = Environment.GetEnvironmentVariable("QUAMELOR_ALIPAY_VERIFIED");
            bool verified = !string.IsNullOrEmpty(notify_id) && File.Exists(file)
                && File.ReadAllLines(file).Any(line => line.Trim() == notify_id);
            ResponseTxt = verified ? "true" : "false";
        }
    }

    /// <summary>
    /// 支付宝公用函数
    /// </summary>
    public class AlipayFunction
    {
        /// <summary>
        /// 把 "参数名=参数值" 用 &amp; 连起来
        /// </summary>
        public static string Create_linkstring(ArrayList para)
        {
            return string.Join("&", para.Cast<string>().ToArray());
        }

        /// <summary>
        /// 写日志文件
        /// </summary>
        public static void log_result(string sPath, string sWord)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllText(sPath, sWord, Encoding.UTF8);
        }

        /// <summary>
        /// MD5（小写十六进制）：排序后的 "参数名=参数值" 以 &amp; 相连，再接上 key
        /// </summary>
        internal static string Sign(SortedDictionary<string, string> para, string key, string input_charset)
        {
            string text = string.Join("&", para.Select(p => p.Key + "=" + p.Value).ToArray()) + key;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding(input_charset).GetBytes(text));
                return string.Concat(hash.Select(b => b.ToString("x2")).ToArray());
            }
        }
    }
}
