/*
 * Logs a member out. It expires every request cookie except those named in keepCookies and clears
 * the member session entries. When the forum is enabled, it also expires the forum's dnt cookie.
 * Finally it redirects back to the referring page, or to the site home.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Xml;
using QuameLor.Web.UI;

namespace QuameLor.Web.membercenter
{
    public partial class UserLoginOut : System.Web.UI.Page
    {
        private SysParameter sp = new SysParameter();

        protected void Page_Load(object sender, EventArgs e)
        {
            string keepCookies = "quamelorViewedProductHistory,AdminId,AdminName,AdminPowerType";
            List<string> cookieName = new List<string>();
            // Cookie names are gathered into a list first, and the cookies are expired in a second
            // loop.
            foreach (string item in HttpContext.Current.Request.Cookies)//清除Cookies
            {
                cookieName.Add(item);
            }
            foreach (string item in cookieName)
            {
                // Contains does a substring test on the comma-joined string. Any name that appears
                // inside it, such as "AdminId" or just "Admin", is kept.
                if (!keepCookies.Contains(item))
                {
                    HttpCookie myCookie = new HttpCookie(item);
                    myCookie.Values.Clear();
                    // A cookie with an expiry in the past tells the browser to delete it. The
                    // domain is taken from the request's HTTP_HOST value.
                    myCookie.Expires = DateTime.Now.AddYears(-1);
                    myCookie.Domain = HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                    HttpContext.Current.Response.AppendCookie(myCookie);
                }
            }

            Session["MemberID"] = null;
            Session["MemberName"] = null;
            Session["MemberEmail"] = null;
            Session["MemberType"] = null;
            Session["MemberGroup"] = null;
            Session["MemberPoints"] = null;

            if (sp.IsOpenBBS) //退出论坛
            {
                if (HttpContext.Current.Request.Cookies["dnt"] != null) //清除对应论坛的Cooke
                {
                    // The dnt cookie is expired using the domain from the CookieDomain node of the
                    // forum's general.config, or an empty domain if that node is absent.
                    string pathConfig = Server.MapPath("~/Forum.DNT/config/general.config");
                    XmlDocument docConfig = new XmlDocument();
                    docConfig.Load(pathConfig);
                    XmlNode nodeCookieDomain = docConfig.SelectSingleNode("//CookieDomain");
                    string cookieDomain = nodeCookieDomain == null ? string.Empty : nodeCookieDomain.InnerText;
                    HttpCookie bbsCookie = new HttpCookie("dnt");
                    bbsCookie.Values.Clear();
                    bbsCookie.Expires = DateTime.Now.AddYears(-1);
                    bbsCookie.Domain = cookieDomain;
                    HttpContext.Current.Response.AppendCookie(bbsCookie);
                }
            }
            // Without a Referer header the user is sent to sp.SiteHttp.
            Response.Redirect(Request.UrlReferrer == null ? sp.SiteHttp : Request.UrlReferrer.ToString());
        }
    }
}
