/*
 * Identifies an anonymous visitor by the request's host address and a 12-character hex id kept in
 * a cookie. The id is also cached in HttpContext.Items. Repeated calls within one request, before
 * the browser returns the cookie, reuse it and add the cookie only once.
 */
using System;
using System.Web;

namespace QuameLor.Common
{
    /// <summary>
    /// 未登录访客的标识（购物车等用 GetHostName() + GetMacAddress() 作用户名）
    /// </summary>
    public class RandomUser
    {
        private const string CookieName = "quamelor_visitor";

        /// <summary>
        /// 访客的主机地址
        /// </summary>
        public string GetHostName()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }

        /// <summary>
        /// 访客的随机编号（12 位十六进制）。服务器取不到访客网卡的 MAC 地址，
        /// 所以第一次访问时随机生成，保存在 Cookie 中
        /// </summary>
        public string GetMacAddress()
        {
            HttpContext context = HttpContext.Current;
            HttpCookie cookie = context.Request.Cookies[CookieName];
            // A cookie of any other length is ignored and a new id is issued.
            if (cookie != null && cookie.Value.Length == 12)
            {
                return cookie.Value;
            }
            string value = context.Items[CookieName] as string;
            if (value == null)
            {
                value = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                context.Items[CookieName] = value;
                // No expiry is set, so the browser keeps it as a session cookie.
                context.Response.Cookies.Add(new HttpCookie(CookieName, value));
            }
            return value;
        }
    }
}
