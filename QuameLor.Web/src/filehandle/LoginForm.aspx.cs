/*
 * Handles a posted login form and, on success, records the login and redirects the browser.
 * Page_Load checks the session's check code, requires a non-empty login name and password, looks
 * the account up by both, and rejects an account whose State is 1. It then reloads the account by
 * UID to update its login statistics. It stores the member's UID and user id in the session. It
 * redirects to the comeUrl cookie when IsSiteUrl accepts it, otherwise to the site's base address
 * from SysParameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Member;

namespace QuameLor.Web.filehandle {
        public class LoginForm : System.Web.UI.Page {
                protected void Page_Load(object sender, EventArgs e) {
                        if (IsPostBack == false) {
                                string Msg = string.Empty;
                                // The code of the check image, kept in the session, is used to test
                                // that the browser keeps cookies before the login goes ahead.
                                if (System.Web.HttpContext.Current.Session["CheckCode"] == null) {
                                        Msg = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本网站。";
                                        QuameLor.Common.WebPage.Script.AlertAndGoBack(Msg);
                                }
                                UI.SysParameter sm = new QuameLor.Web.UI.SysParameter();
                                MemberAccount mBll = new MemberAccount();
                                string LoginName = (Common.WebPage.PageRequest.GetFormString("txtLoginName"));
                                string Password = Common.WebPage.PageRequest.GetFormString("txtLoginPassword");
                                if (LoginName.Equals("")) {
                                        Common.WebPage.Script.AlertAndGoBack("您的登录账号不能为空！");
                                }
                                if (Password.Equals("")) {
                                        Common.WebPage.Script.AlertAndGoBack("您的登录密码不能为空！");
                                }
                                // A null result means no account matched the name and password
                                // pair, which falls through to the error alert at the end.
                                QuameLor.Model.Member.MemberAccount model = mBll.GetModelByNameAndPassword(LoginName, Password);
                                if (model != null) {
                                        // State goes through Convert.ToInt32, so a null State
                                        // counts as 0 and is not treated as frozen.
                                        if (Convert.ToInt32(model.State) == 1) {
                                                Common.WebPage.Script.AlertAndGoBack("该用户已被冻结！");
                                        }
                                        // The account is loaded again by UID, and this second copy
                                        // is the one whose password is blanked and whose login
                                        // details are refreshed before saving.
                                        QuameLor.Model.Member.MemberAccount model2 = mBll.GetModel(model.UID);
                                        if (model2 != null) {
                                                model2.PassWord = "";
                                                model2.LastLoginDate = DateTime.Now;
                                                model2.LastLoginIP = Request.UserHostAddress;
                                                // LoginTimes is incremented from the stored value,
                                                // so a member with 4 recorded logins is saved with
                                                // 5.
                                                model2.LoginTimes = model2.LoginTimes + 1;
                                                model2.UID = model.UID;
                                                // FromWhere is overwritten only when an asFrom
                                                // cookie is present; otherwise the loaded value is
                                                // kept.
                                                if (System.Web.HttpContext.Current.Request.Cookies["asFrom"] != null) {
                                                        model2.FromWhere = System.Web.HttpContext.Current.Request.Cookies["asFrom"].Value;
                                                }
                                                mBll.Update(model2);
                                                System.Web.HttpContext.Current.Session["MemberID"] = model.UID.ToString();
                                                System.Web.HttpContext.Current.Session["MemberName"] = model.UserId;
                                                // The return address comes from a cookie sent by the
                                                // browser, so it is used only when IsSiteUrl accepts
                                                // it; a missing or rejected value sends the member
                                                // to the site root given by SiteHttp.
                                                if (System.Web.HttpContext.Current.Request.Cookies["comeUrl"] == null
                                                        || !IsSiteUrl(System.Web.HttpContext.Current.Request.Cookies["comeUrl"].Value, sm.SiteHttp)) {
                                                        Response.Redirect(sm.SiteHttp);
                                                }
                                                else {
                                                        Response.Redirect(System.Web.HttpContext.Current.Request.Cookies["comeUrl"].Value);
                                                }
                                        }
                                }
                                else {
                                        Common.WebPage.Script.AlertAndGoBack("输入用户名或密码错误");
                                }
                        }
                }

                /// <summary>
                /// Accepts a URL only if it stays on this site. A relative URL passes unless it
                /// starts with //, /\ or \, which browsers read as pointing at another host. An
                /// absolute URL must use http or https and have a host equal, ignoring case, to the
                /// current request's host or to the host parsed from siteHttp. Null, empty or
                /// unparsable input returns false.
                /// </summary>
                internal static bool IsSiteUrl(string url, string siteHttp) {
                        if (string.IsNullOrEmpty(url)) {
                                return false;
                        }
                        Uri target;
                        if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out target)) {
                                return false;
                        }
                        if (!target.IsAbsoluteUri) {
                                return !url.StartsWith("//") && !url.StartsWith("/\\") && !url.StartsWith("\\");
                        }
                        if (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps) {
                                return false;
                        }
                        if (string.Equals(target.Host, HttpContext.Current.Request.Url.Host, StringComparison.OrdinalIgnoreCase)) {
                                return true;
                        }
                        Uri site;
                        return !string.IsNullOrEmpty(siteHttp)
                                && Uri.TryCreate(siteHttp, UriKind.Absolute, out site)
                                && string.Equals(target.Host, site.Host, StringComparison.OrdinalIgnoreCase);
                }
        }
}
