/*
 * Hooks ASP.NET application, session and request events for the shop site. Each request first goes
 * through StartProcessRequest, which checks every query-string and form value with ProcessSqlStr
 * and shows a script alert when one matches. Later in the pipeline, once session state exists,
 * ProcessCookie rebuilds the member session fields from an encrypted cookie. ProcessCookie also
 * writes that cookie when given an ID and a name, and reading and writing share MemberCookieKey.
 * Profile_MigrateAnonymous merges an anonymous visitor's cart and wish list into the signed-in
 * profile.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Routing;
using System.Xml.Linq;

using QuameLor.Common.Common;
using QuameLor.BLL.ShopAalliance.SystemInfo;
using System.Web.Profile;

using QuameLor.Model.Order;


namespace QuameLor.Web
{
    public class Global : System.Web.HttpApplication
    {

        /// <summary>
        /// Read once when the type is initialised; it is null if the app settings have no "Event
        /// Log Source" key.
        /// </summary>
        private static string LOG_SOURCE = System.Configuration.ConfigurationManager.AppSettings["Event Log Source"];

        void Profile_MigrateAnonymous(Object sender, ProfileMigrateEventArgs e)
        {
            ProfileCommon authProfile = (ProfileCommon)e.Context.Profile;
            // The signed-in profile loads the anonymous one by its ID, so its lines can be copied
            // before that profile is deleted below.
            ProfileCommon anonProfile = authProfile.GetProfile(e.AnonymousID);

            foreach (CartItemInfo line in anonProfile.ShoppingCart.CartItems)
                authProfile.ShoppingCart.Add(line);

            foreach (CartItemInfo line in anonProfile.WishList.CartItems)
                authProfile.WishList.Add(line);

            // The anonymous profile and its identifier are dropped only after both copies are
            // made, and the merged profile is saved last so the added lines persist.
            ProfileManager.DeleteProfile(e.AnonymousID);
            AnonymousIdentificationModule.ClearAnonymousIdentifier();
            authProfile.Save();

        }

        protected void Application_Error(object sender, EventArgs e)
        {

       

        }

        protected void Application_Start(object sender, EventArgs e)
        {

           
            // 在应用程序启动时运行的代码
            try
            {
                // Any exception while loading the site settings is swallowed, so a failure here
                // does not stop the application from starting.
                WebSetting WebSEttin = new WebSetting();
                WebSEttin.GetModel();




            }
            catch
            {

            }

           
           
        }
        protected void Session_Start(object sender, EventArgs e)
        {
          
            // Session.Timeout is measured in minutes, so idle sessions last 100 minutes.
            HttpContext.Current.Session.Timeout = 100;
            // 在新会话启动时运行的代码
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
            StartProcessRequest();
        }

        // the member cookie signs in once the session is there (BeginRequest has none yet)
        protected void Application_AcquireRequestState(Object sender, EventArgs e)
        {
            ProcessCookie(string.Empty, string.Empty);
        }

        void StartProcessRequest()
        {
            try
            {
                string fieldname = "";
                if (HttpContext.Current.Request.QueryString != null)
                {
                    // When "shoppassed" is present and AdministrorManager.Get() is non-null, the
                    // method returns at once, so the form values are not checked either.
                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["shoppassed"]) && QuameLor.Web.UI.AdministrorManager.Get() != null)
                        return;
                    for (int i = 0; i < HttpContext.Current.Request.QueryString.Count; i++)
                    {
                        fieldname = HttpContext.Current.Request.QueryString.Keys[i];
                        if (!ProcessSqlStr(HttpContext.Current.Request.QueryString[fieldname]))
                        {
                            QuameLor.Common.WebPage.Script.AlertAndGoBack("请输入安全字符,谢谢！");
                        }
                    }
                }
                if (HttpContext.Current.Request.Form != null)
                {
                    if (!string.IsNullOrEmpty(HttpContext.Current.Request.Form["shoppassed"]) && QuameLor.Web.UI.AdministrorManager.Get() != null)
                        return;
                    for (int i = 0; i < HttpContext.Current.Request.Form.Count; i++)
                    {
                        fieldname = HttpContext.Current.Request.Form.Keys[i];
                        // The view-state field holds encoded page state rather than typed text, so
                        // it is not checked.
                        if (fieldname == "__VIEWSTATE")
                            continue;
                        if (!ProcessSqlStr(HttpContext.Current.Request.Form[fieldname]))
                        {
                            QuameLor.Common.WebPage.Script.AlertAndGoBack("请输入安全字符,谢谢！");
                        }
                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// 分析用户请求是否正常
        /// </summary>
        /// <param name="Str">传入用户提交数据</param>
        /// <returns>返回是否含有SQL注入式攻击代码</returns>
        bool ProcessSqlStr(string Str)
        {
            bool ReturnValue = true;
            try
            {
                // A null Str throws at Trim, and the catch then returns false, so a null value
                // counts as failing. An all-whitespace value passes.
                if (Str.Trim() != "")
                {
                    string SqlStr = "or .exec .insert .delete .update .count .* .chr .mid .master .truncate .char .declare";
                    // Splitting on '.' keeps the space before each dot, so every token except
                    // "declare" ends in a space. For example, "1 or 1" matches "or " and fails,
                    // while "exec(" does not match "exec ".
                    string[] anySqlStr = SqlStr.Split('.');
                    foreach (string ss in anySqlStr)
                    {
                        // 词前为字母时不算（如 color 中的 or）
                        if (System.Text.RegularExpressions.Regex.IsMatch(Str.ToLower(), "(?<![a-z])" + System.Text.RegularExpressions.Regex.Escape(ss)))
                        {
                            ReturnValue = false;
                            break;
                        }
                    }
                }
            }
            catch
            {
                ReturnValue = false;
            }

            return ReturnValue;
        }

 
        /// <summary>
        /// 会员 Cookie 的加密密钥，应用启动时随机生成（应用重启后需重新登录）
        /// </summary>
        private static readonly string MemberCookieKey = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Works in one of two ways. If the member cookie is present, it decrypts "ID$$Name",
        /// records the current URL in a comeUrl cookie, and loads the account by the name part when
        /// the session lacks MemberID or MemberName. If the cookie is absent and both arguments are
        /// non-empty, it issues the cookie instead. AcquireRequestState passes empty strings, so on
        /// that path the cookie is only read.
        /// </summary>
        public static void ProcessCookie(string ID, string Name)
        {
            string Spt = "$$";
            string memberkey = MemberCookieKey;
            // The cookie name comes from encrypting a fixed label with MemberCookieKey, so finding
            // and issuing the cookie depend on the same key.
            string cookieName = QuameLor.Common.Common.DEncryptHelper.Encrypt("quamelor-member", memberkey);
            HttpCookie Cook = System.Web.HttpContext.Current.Request.Cookies[cookieName];
            if (Cook != null)
            {
                string HCook = Cook.Value;
                HCook = QuameLor.Common.Common.DEncryptHelper.Decrypt(HCook, memberkey);
                // For a value issued below, value[0] is the ID and value[1] is the name.
                string[] value = HCook.Split(new string[] { Spt }, StringSplitOptions.None);
                System.Web.HttpContext.Current.Response.Cookies.Remove("comeUrl");
                System.Web.HttpContext.Current.Response.Cookies["comeUrl"].Domain = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                System.Web.HttpContext.Current.Response.Cookies["comeUrl"].Value = System.Web.HttpContext.Current.Request.Url.ToString();

                // The account lookup runs only when a session exists and is missing a member
                // field, so sessions that are already signed in skip it.
                if (System.Web.HttpContext.Current.Session != null && (System.Web.HttpContext.Current.Session["MemberID"] == null || System.Web.HttpContext.Current.Session["MemberName"] == null))
                {

                    QuameLor.Model.Member.MemberAccount Manager = new QuameLor.BLL.Member.MemberAccount().GetModel(value[1]); //获取用户信息模型

                    if (Manager != null)
                    {

                        System.Web.HttpContext.Current.Session["MemberID"] = Manager.UID.ToString();
                        System.Web.HttpContext.Current.Session["MemberName"] = Manager.UserId;
                        System.Web.HttpContext.Current.Session["MemberEmail"] = Manager.Email;
                        System.Web.HttpContext.Current.Session["MemberType"] = Manager.UserType;
                        System.Web.HttpContext.Current.Session["MemberGroup"] = Manager.UserGroup;
                        System.Web.HttpContext.Current.Session["MemberPoints"] = Manager.Points;

                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.XmlResolver = null;
                        string ForumURl = "filehandle/Forum.DNT.ashx?action=login&uid=" + Manager.UID.ToString() + "&user_name=" + Manager.UserId;
                        //同步登录论坛，失败时略过（同其他论坛调用）
                        if (new QuameLor.Web.UI.SysParameter().IsOpenBBS)
                        {
                            // A failed forum call is ignored, and the member stays signed in
                            // locally.
                            try { xmlDoc.Load(ForumURl); }
                            catch { }
                        }
                    }
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(ID) && !string.IsNullOrEmpty(Name))
                {
                    Cook = new System.Web.HttpCookie(cookieName);
                    Cook.Value = QuameLor.Common.Common.DEncryptHelper.Encrypt(ID + Spt + Name, memberkey);
                    // The cookie lasts seven days and is scoped to the host name of the request.
                    Cook.Expires = DateTime.Now.AddDays(7);
                    Cook.Domain = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                    System.Web.HttpContext.Current.Response.AppendCookie(Cook);

                }
            }
        }



    }

}
