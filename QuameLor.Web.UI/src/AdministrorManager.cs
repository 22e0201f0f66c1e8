/*
 * Keeps the signed-in administrator in three browser cookies. Each value is passed through
 * DEncryptHelper with a key made once per application domain. Set writes or expires all three
 * cookies together. Get reads them back and yields null unless all three exist and decrypt.
 * CheckAdmin turns a null from Get into a redirect to the admin login folder.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using QuameLor.Common.Common;
using QuameLor.Model.Admin;
using QuameLor.Web.UI.SiteConfig;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 当前登录的管理员。
    /// 保存在 Cookie "AdminId"、"AdminName"、"AdminPowerType" 中（值经过加密）：
    /// 页面在字段初始化时就调用 Get()，那时 Session 还没有取得。
    /// </summary>
    public static class AdministrorManager
    {
        /// <summary>
        /// Cookie 加密密钥，应用启动时随机生成（应用重启后需重新登录）
        /// </summary>
        private static readonly string Key = NewKey();

        private static string NewKey()
        {
            // Sixteen random bytes become a 24-character Base64 string, which is then the key
            // handed to DEncryptHelper.Encrypt and Decrypt.
            byte[] bytes = new byte[16];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 设置登录的管理员；传入 null 时退出登录
        /// </summary>
        public static void Set(AdminInfo adminInfo)
        {
            if (adminInfo == null)
            {
                SetCookie("AdminId", null);
                SetCookie("AdminName", null);
                SetCookie("AdminPowerType", null);
                return;
            }
            SetCookie("AdminId", adminInfo.AdminId.ToString());
            // Null is replaced by an empty string because SetCookie treats null as "expire", and a
            // missing AdminName cookie would make every later Get return null.
            SetCookie("AdminName", adminInfo.AdminName ?? string.Empty);
            SetCookie("AdminPowerType", adminInfo.AdminPowerType ?? string.Empty);
        }

        /// <summary>
        /// 得到登录的管理员，没有登录时为 null
        /// </summary>
        public static AdminInfo Get()
        {
            HttpCookieCollection cookies = HttpContext.Current.Request.Cookies;
            // All three cookies must be present; if any one is lost, the whole login counts as
            // absent.
            if (cookies["AdminId"] == null || cookies["AdminName"] == null || cookies["AdminPowerType"] == null) return null;
            try
            {
                AdminInfo adminInfo = new AdminInfo();
                adminInfo.AdminId = int.Parse(DEncryptHelper.Decrypt(cookies["AdminId"].Value, Key));
                adminInfo.AdminName = DEncryptHelper.Decrypt(cookies["AdminName"].Value, Key);
                adminInfo.AdminPowerType = DEncryptHelper.Decrypt(cookies["AdminPowerType"].Value, Key);
                return adminInfo;
            }
            catch (Exception)
            {
                // 空值、被改动或旧密钥加密的 Cookie 都视为没有登录
                return null;
            }
        }

        /// <summary>
        /// 没有登录的管理员时转到后台登录页
        /// </summary>
        public static void CheckAdmin()
        {
            if (Get() == null)
            {
                // With endResponse true, the redirect stops the rest of the page from running.
                HttpContext.Current.Response.Redirect(SiteOption.Install_Dir + "admin/", true);
            }
        }

        /// <summary>
        /// 写入加密的 Cookie；value 为 null 时使该 Cookie 过期
        /// </summary>
        private static void SetCookie(string name, string value)
        {
            HttpCookie cookie = new HttpCookie(name);
            cookie.HttpOnly = true;
            cookie.Path = SiteOption.Install_Dir;
            if (value == null)
            {
                // A date in the past makes the browser delete the cookie. When a value is written,
                // no expiry is set, so the cookie lasts only for the browser session.
                cookie.Expires = DateTime.Now.AddYears(-1);
            }
            else
            {
                cookie.Value = DEncryptHelper.Encrypt(value, Key);
            }
            // Set replaces any cookie of the same name already queued on this response, so the
            // later of two calls in one request wins.
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
    }
}
