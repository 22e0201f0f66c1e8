/*
 * Handles member login posted from a form, either as an AJAX call that gets a JSON-like text reply
 * or as a plain post that gets alerts and redirects. ProcessRequest checks the login name,
 * forbidden-name patterns, password and captcha, then loads the account by name and password and
 * refuses state 1. On success it updates the login stats, fills the Member* session keys and sets
 * cookies through Global.ProcessCookie. Before that update it calls forum_dnt_login, which builds
 * a signed-in 'dnt' cookie for the forum when a forum app is configured. Both branches run the
 * same steps in the same order and differ only in how results reach the browser.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Xml;
using System.Collections.Generic;
using System.Data.SqlClient;
using QuameLor.BLL.Member;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.Web.App_DataAccess;
using QuameLor.Web.UI;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// Plain HTTP handler. IRequiresSessionState gives it read and write access to session, which
    /// both the status check and the login steps need.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class loginform : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Every input is read through PageRequest form getters, and the ajax flag picks which
        /// branch answers.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {

            context.Response.ContentType = "text/plain";

            string msg = string.Empty;
            // Status probe: with ajax=1 and check=1 it only reports whether someone is signed in.
            // It returns checked '1' when both MemberID and MemberName are in session and '0'
            // otherwise, then ends the response before any login work.
            if (PageRequest.GetFormInt("ajax") == 1 && PageRequest.GetFormInt("check") == 1)
            {
                context.Response.Write("{checked:'" + (!(HttpContext.Current.Session["MemberID"] == null || HttpContext.Current.Session["MemberName"] == null) ? "1" : "0") + "'}");
                context.Response.End();
            }

            // The captcha answer must already be in session; if it is not, the user is told to
            // enable cookies. Later steps call ToString on this value, so they depend on it being
            // set.
            if (HttpContext.Current.Session["loginCheckCode"] == null)
            {
                msg = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本网站。";
                Script.AlertAndGoBack(msg);
            }

            // SysParameter supplies the site URL, the forbidden-name list and the forum settings
            // used below.
            SysParameter sp = new SysParameter();
            MemberAccount bllMemberAccount = new MemberAccount();
            string txtValidateCode = PageRequest.GetFormString("txtValidateCode");
            string txtLoginName = PageRequest.GetFormString("txtLoginName");
            string txtLoginPassword = PageRequest.GetFormString("txtLoginPassword");
            // AJAX branch: each outcome is written as text shaped like a JSON object with unquoted
            // keys, either error.message or success.redirect plus id. Response.End stops the
            // request after each write, so later checks do not run.
            if (PageRequest.GetFormInt("ajax") == 1)
            {
                if (txtLoginName.Equals(""))
                {
                    context.Response.Write("{error:{message:'您的登录账号不能为空！'}}");
                    context.Response.End();
                }
                else if (sp.ForbidUserId.Contains("*") && sp.ForbidUserId.Split(",，".ToCharArray()).Length > 0)
                {
                    foreach (string userName in sp.ForbidUserId.Split(",，".ToCharArray()))
                    {
                        // Each entry becomes an anchored, case-insensitive pattern with '*' as a
                        // wildcard. For entry 'admin*', this first form matches 'admin01' or
                        // 'admin.x', and the next form also matches 'admin_x', since \S* takes any
                        // non-space characters.
                        if (System.Text.RegularExpressions.Regex.Match(txtLoginName, "^" + userName.Replace("*", "[\\@\\.\\-A-Za-z0-9]*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled).Success)
                        {
                            context.Response.Write("{error:{message:'禁止使用该账号！'}}");
                            context.Response.End();
                            break;
                        }
                        if (System.Text.RegularExpressions.Regex.Match(txtLoginName, "^" + userName.Replace("*", @"\S*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled).Success)
                        {
                            context.Response.Write("{error:{message:'禁止使用该账号！'}}");
                            context.Response.End();
                            break;
                        }
                    }
                }
                if (txtLoginPassword.Equals(""))
                {
                    context.Response.Write("{error:{message:'您的登录密码不能为空！'}}");
                    context.Response.End();
                }
                // The captcha match ignores case by upper-casing both sides, so 'ab3d' passes for
                // 'AB3D'.
                if (!HttpContext.Current.Session["loginCheckCode"].ToString().ToUpper().Equals(txtValidateCode.ToUpper()))
                {
                    context.Response.Write("{error:{message:'验证码错误！'}}");
                    context.Response.End();
                }
                // Looks up the account by name and password. A null result means no match and
                // falls through to the wrong-name-or-password reply.
                var model = bllMemberAccount.GetModelByNameAndPassword(txtLoginName, txtLoginPassword);

                if (model != null)
                {
                    // State 1 marks a frozen account, which is refused after the password has
                    // already been verified.
                    if (Convert.ToInt32(model.State) == 1)
                    {
                        context.Response.Write("{error:{message:'该用户已被冻结！'}}");
                        context.Response.End();
                    }
                    // Reloads the account by UID to get the record that is written back. If that
                    // reload returns null, nothing further happens in this branch.
                    var uptmodel = bllMemberAccount.GetModel(model.UID);
                    if (uptmodel != null)
                    {
                        //同步论坛
                        forum_dnt_login(context, sp, model);
                        // Forum sync runs just before this, while model still holds the stored
                        // password it needs. The written record gets an empty password, one more
                        // point, one more login, and the current time and client address.
                        uptmodel.PassWord = String.Empty;
                        uptmodel.Points++;
                        uptmodel.LastLoginDate = DateTime.Now;
                        uptmodel.LastLoginIP = context.Request.UserHostAddress;
                        uptmodel.LoginTimes++;
                        uptmodel.UID = model.UID;
                        // When the asFrom cookie is present, its value overwrites the source
                        // recorded on the account.
                        if (HttpContext.Current.Request.Cookies["asFrom"] != null)
                        {
                            uptmodel.FromWhere = HttpContext.Current.Request.Cookies["asFrom"].Value;
                        }
                        bllMemberAccount.Update(uptmodel);
                        // The status probe above reads these session keys. MemberPoints takes
                        // model.Points, the value read by the credential lookup, not the
                        // incremented uptmodel value.
                        HttpContext.Current.Session["MemberID"] = model.UID.ToString();
                        HttpContext.Current.Session["MemberName"] = model.UserId;
                        HttpContext.Current.Session["MemberEmail"] = model.Email;
                        HttpContext.Current.Session["MemberType"] = model.UserType;
                        HttpContext.Current.Session["MemberGroup"] = model.UserGroup;
                        HttpContext.Current.Session["MemberPoints"] = model.Points;
                        // Global.ProcessCookie gets the id and name that were just stored, so it
                        // must run after the session is filled.
                        Global.ProcessCookie(HttpContext.Current.Session["MemberID"].ToString(), HttpContext.Current.Session["MemberName"].ToString());
                        // The comeUrl cookie is only followed when it is present and
                        // LoginForm.IsSiteUrl accepts it against sp.SiteHttp; otherwise the reply
                        // points the user to sp.SiteHttp.
                        if (HttpContext.Current.Request.Cookies["comeUrl"] == null || !LoginForm.IsSiteUrl(HttpContext.Current.Request.Cookies["comeUrl"].Value, sp.SiteHttp))
                        {
                            context.Response.Write("{success:{redirect:'" + sp.SiteHttp + "',id:" + HttpContext.Current.Session["MemberID"].ToString() + "}}");
                            context.Response.End();
                        }
                        else
                        {
                            context.Response.Write("{success:{redirect:'" + HttpContext.Current.Request.Cookies["comeUrl"].Value + "',id:" + HttpContext.Current.Session["MemberID"].ToString() + "}}");
                            context.Response.End();
                        }
                    }
                }
                else
                {
                    context.Response.Write("{error:{message:'输入用户名或密码错误！'}}");
                    context.Response.End();
                }
            }
            else
            {

                // Non-AJAX branch: the same checks run in the same order, but failures go through
                // Script.AlertAndGoBack and success through Response.Redirect.
                if (txtLoginName.Equals(""))
                {
                    Script.AlertAndGoBack("您的登录账号不能为空！");
                }
                else if (sp.ForbidUserId.Contains("*") && sp.ForbidUserId.Split(",，".ToCharArray()).Length > 0)
                {
                    foreach (string userName in sp.ForbidUserId.Split(",，".ToCharArray()))
                    {
                        if (System.Text.RegularExpressions.Regex.Match(txtLoginName, "^" + userName.Replace("*", "[\\@\\.\\-A-Za-z0-9]*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled).Success)
                        {
                            Script.AlertAndGoBack("禁止使用该账号！");
                            break;
                        }
                        if (System.Text.RegularExpressions.Regex.Match(txtLoginName, "^" + userName.Replace("*", @"\S*") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled).Success)
                        {
                            Script.AlertAndGoBack("禁止使用该账号！");
                            break;
                        }
                    }
                }

                if (txtLoginPassword.Equals(""))
                {
                    Script.AlertAndGoBack("您的登录密码不能为空！");
                }
                if (!HttpContext.Current.Session["loginCheckCode"].ToString().ToUpper().Equals(txtValidateCode.ToUpper()))
                {
                    Script.AlertAndGoBack("验证码错误！");
                }
                var model = bllMemberAccount.GetModelByNameAndPassword(txtLoginName, txtLoginPassword);

                if (model != null)
                {
                    if (Convert.ToInt32(model.State) == 1)
                    {
                        Script.AlertAndGoBack("该用户已被冻结！");
                    }
                    var uptmodel = bllMemberAccount.GetModel(model.UID);
                    if (uptmodel != null)
                    {
                        //同步论坛
                        forum_dnt_login(context, sp, model);

                        uptmodel.PassWord = string.Empty;
                        uptmodel.Points++;
                        uptmodel.LastLoginDate = DateTime.Now;
                        uptmodel.LastLoginIP = context.Request.UserHostAddress;
                        uptmodel.LoginTimes++;
                        uptmodel.UID = model.UID;
                        if (HttpContext.Current.Request.Cookies["asFrom"] != null)
                        {
                            uptmodel.FromWhere = HttpContext.Current.Request.Cookies["asFrom"].Value;
                        }
                        bllMemberAccount.Update(uptmodel);
                        HttpContext.Current.Session["MemberID"] = model.UID.ToString();
                        HttpContext.Current.Session["MemberName"] = model.UserId;
                        HttpContext.Current.Session["MemberEmail"] = model.Email;
                        HttpContext.Current.Session["MemberType"] = model.UserType;
                        HttpContext.Current.Session["MemberGroup"] = model.UserGroup;
                        HttpContext.Current.Session["MemberPoints"] = model.Points;
                        Global.ProcessCookie(HttpContext.Current.Session["MemberID"].ToString(), HttpContext.Current.Session["MemberName"].ToString());
                        // The same return-address rule as the AJAX branch, applied with a real
                        // redirect instead of a text reply.
                        if (HttpContext.Current.Request.Cookies["comeUrl"] == null || !LoginForm.IsSiteUrl(HttpContext.Current.Request.Cookies["comeUrl"].Value, sp.SiteHttp))
                        {
                            context.Response.Redirect(sp.SiteHttp);
                        }
                        else
                        {
                            context.Response.Redirect(HttpContext.Current.Request.Cookies["comeUrl"].Value);
                        }
                    }
                }
                else
                {
                    Script.AlertAndGoBack("输入用户名或密码错误！");
                }
            }

        }
        /// <summary>
        /// 同步论坛登录
        /// </summary>
        private void forum_dnt_login(HttpContext context, SysParameter sp, QuameLor.Model.Member.MemberAccount model)
        {
            // Nothing happens unless the forum is switched on and an application named
            // 'QuameLor-Forum-DNT' is configured. The outer try swallows every exception thrown
            // inside, so a forum failure does not stop the site login.
            if (sp.IsOpenBBS)
            {
                try
                {
                    if (sp.ConfigApplicationInfoCollection.Count > 0)
                    {
                        foreach (ApplicationInfo modelApp in sp.ConfigApplicationInfoCollection)
                        {
                            if (modelApp.AppName=="QuameLor-Forum-DNT")
                            {
                                XmlDocument doc = new XmlDocument();
                                // general.config supplies the cookie domain. A missing node leaves
                                // it empty, so the cookie below keeps the default domain.
                                string path = context.Server.MapPath("~/Forum.DNT/config/general.config");
                                doc.Load(path);
                                var node = doc.SelectSingleNode("//Passwordkey");
                                string passwordkey = node == null ? string.Empty : node.InnerText;

                                var nod2 = doc.SelectSingleNode("//CookieDomain");
                                string CookieDomain = nod2 == null ? string.Empty : nod2.InnerText;

                                // The forum id defaults to the site UID, which is used when the
                                // forum lookup below finds no row or fails.
                                string userid = model.UID.ToString();

                                doc = new XmlDocument();
                                // DNT.config holds the forum database connection. Without a
                                // Dbconnectstring node the method returns and no forum cookie is
                                // set.
                                path = context.Server.MapPath("~/Forum.DNT/DNT.config");
                                doc.Load(path);

                                var connectstring = doc.SelectSingleNode("//Dbconnectstring");
                                if (connectstring == null)
                                {
                                    return;
                                }
                                try
                                {
                                    using (SqlConnection conn = new SqlConnection(connectstring.InnerText))
                                    {
                                        if (conn == null) return;
                                        // The forum user table name is Tableprefix plus 'users'.
                                        // The user is matched by site login name, passed as a
                                        // parameter, with null sent as DBNull.
                                        using (SqlCommand comm = new SqlCommand("SELECT top 1 [uid] FROM " + doc.SelectSingleNode("//Tableprefix").InnerText + "users WHERE username=@username", conn))
                                        {
                                            comm.Parameters.AddWithValue("@username", (object)model.UserId ?? DBNull.Value);
                                            try
                                            {
                                                conn.Open();
                                                object UserExists = comm.ExecuteScalar();
                                                // A null or DBNull scalar keeps the default id, and
                                                // any other value becomes the forum id. Query errors
                                                // are caught, so the default also stays when the
                                                // lookup fails.
                                                if (object.Equals(UserExists, null) || object.Equals(UserExists, DBNull.Value)) { }
                                                else
                                                {
                                                    userid = UserExists.ToString();
                                                }
                                            }
                                            catch
                                            {
                                                conn.Close();
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                string forumCookie = "userid=" + userid;
                                var param = new Dictionary<string, string>();
                                param["api_key"] = modelApp.APIKey;
                                // call_id is the current tick count, so each call gets a new
                                // value.
                                param["call_id"] = DateTime.Now.Ticks.ToString();
                                param["format"] = "XML";
                                param["method"] = "auth.encodePassword";
                                // Only the last comma-separated part of the stored password is
                                // sent; for 'x,y,hash' that is 'hash'.
                                param["password"] = model.PassWord.Split(',')[model.PassWord.Split(',').Length - 1];
                                param["session_key"] = context.Session.SessionID;
                                // sig is computed over the other six parameters with the app
                                // secret. The second GetSignature call, with no secret, yields the
                                // text used as the query string.
                                param["sig"] = DEncryptHelper.GetSignature(param, modelApp.Secret, true);
                                string url = sp.BbsPath.TrimEnd('/') + "/services/restserver.aspx?" + DEncryptHelper.GetSignature(param, "", false);
                                doc = new XmlDocument();
                                // Loading a URL into XmlDocument makes the HTTP request. The
                                // encoded password is added to the cookie only when the reply root
                                // is auth_encodePassword_response; any other reply gives a cookie
                                // without it.
                                doc.Load(url);
                                var de = doc.DocumentElement;
                                if (de != null && de.Name == "auth_encodePassword_response")
                                    forumCookie += "&password=" + de.InnerText;

                                // Fixed forum preferences are appended after the id and password.
                                forumCookie += "&tpp=0&ppp=0&pmsound=0&invisible=0&referer=index.aspx&sigstatus=0&expires=43200";

                                HttpCookie cookie = new HttpCookie("dnt");
                                cookie.Value = forumCookie;
                                // The dnt cookie lasts seven days and is scoped to CookieDomain
                                // only when one was configured.
                                cookie.Expires = DateTime.Now.AddDays(7);
                                if (!string.IsNullOrEmpty(CookieDomain))
                                    cookie.Domain = CookieDomain;

                                context.Response.Cookies.Add(cookie);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request; the class keeps no
        /// fields between requests in any case.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

    }
}
