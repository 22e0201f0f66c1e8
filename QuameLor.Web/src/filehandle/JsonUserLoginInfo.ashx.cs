/*
 * Returns a short HTML greeting for the page header as a text/plain body. A member signed in
 * through the session gets their name and a logout link; anyone else gets the site name with links
 * to log in or register.
 */
using System.Web;
using System.Web.Services;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// JsonUserLoginInfo 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class JsonUserLoginInfo : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        QuameLor.Web.UI.SysParameter sp = new Web.UI.SysParameter();

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string url = string.Empty;
            string json = string.Empty;
            try
            {
                // Both session keys must be present; if either is missing, the guest text is used.
                if (HttpContext.Current.Session["MemberID"] == null || HttpContext.Current.Session["MemberName"] == null)
                {
                    url =TemplateAction.Common.UrlStr("userReg", "", "membercenter/");
                    // The login and register links both point to the same userReg address; {1} is
                    // the site name.
                    json = string.Format("您好，欢迎光临{1}。<span><a href=\"{0}\">登录</a> | <a href=\"{0}\">注册</a></span>", url, sp.WebSiteName);
                }
                else
                {
                    url = TemplateAction.Common.UrlStr("UserLoginOut", "", "membercenter/");
                    json = string.Format("您好，{0}。<span><a href=\"{1}\">退出登录</a></span>", HttpContext.Current.Session["MemberName"], url);
                }
            }
            catch
            {
                // Any exception falls back to the same guest text, so a body is always written.
                url = TemplateAction.Common.UrlStr("userReg", "", "membercenter/");
                json = string.Format("您好，欢迎光临{1}。<span><a href=\"{0}\">登录</a> | <a href=\"{0}\">注册</a></span>", url, sp.WebSiteName);
            }
            context.Response.Write(json);
            // Response.End stops the request right after the fragment is written.
            context.Response.End();
        }

        
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
