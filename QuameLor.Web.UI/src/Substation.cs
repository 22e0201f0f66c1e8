/*
 * Keeps the chosen regional sub-site as a region path in a cookie. UpdateCityInfo copies the
 * ParentPath query value into the cookie or expires it, and ParentPath reads it back; both check
 * the value with IsPath first.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 地区分站：当前分站的地区路径保存在 Cookie "Substation" 中
    /// </summary>
    public class Substation
    {
        /// <summary>
        /// 当前分站的地区路径（地区编号以逗号连接，如 "0,1"）；没有选择分站时为 "0,"
        /// </summary>
        public string ParentPath
        {
            get
            {
                HttpCookie cookie = HttpContext.Current.Request.Cookies["Substation"];
                // A missing cookie, or one edited to hold anything but digits and commas, falls
                // back to the whole-site path "0,".
                if (cookie == null || !IsPath(cookie.Value)) return "0,";
                return cookie.Value;
            }
        }

        /// <summary>
        /// 按请求参数 ParentPath 更新当前分站（写入 Cookie "Substation"）；参数为空时回到全站
        /// </summary>
        public static void UpdateCityInfo()
        {
            string path = PageRequest.GetQueryString("ParentPath");
            HttpCookie cookie = new HttpCookie("Substation");
            if (IsPath(path))
            {
                cookie.Value = path;
            }
            else
            {
                // Expiring the cookie instead of storing "0," leaves ParentPath to supply the
                // default.
                cookie.Expires = DateTime.Now.AddYears(-1);
            }
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// 只接受数字和逗号（该值会拼入 SQL）
        /// </summary>
        private static bool IsPath(string value)
        {
            // For example "0,12," passes, while "0;12" or an empty string fails.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, "^[0-9,]+$");
        }
    }
}
