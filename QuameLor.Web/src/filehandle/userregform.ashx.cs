/*
 * Handles a member registration form post and creates the account. It validates the posted email,
 * username, password and captcha against site settings and the member store, then fills a member
 * record and a profile record with defaults. When the forum option is on, it first registers the
 * same credentials with the forum's REST service and sets the forum's login cookie. It then saves
 * the member locally, clears the captcha session keys and logs the user in. Outcomes go back
 * either as a short object-literal text (when the form field "ajax" is 1) or through Script alert
 * helpers.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Xml;
using System.Text.RegularExpressions;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.Common.Common;
using System.Collections.Generic;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;
using System.Linq;

namespace QuameLor.Web.filehandle
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class userregform : IHttpHandler, IRequiresSessionState 
    {
        /// <summary>
        /// Runs the full registration for one request. Any early return in the ajax branch or the
        /// forum block leaves no local account created, because bll.Add runs only at the end.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The ajax replies below are written as object literals with unquoted keys and
            // single-quoted strings. They are not strict JSON, so the content type is plain text.
            context.Response.ContentType = "text/plain";

            string strErr = string.Empty;
            int intMemberId = 0;

            // A missing captcha value in session is taken as a sign that session cookies are
            // disabled. The captcha comparison at the end of each validation branch reads this
            // same key.
            if (HttpContext.Current.Session["registerCheckCode"] == null)
            {
                strErr = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本网站。";
                Script.AlertAndGoBack(strErr);
            }

            SysParameter sysconfig = new SysParameter();
            QuameLor.BLL.Member.MemberAccount bll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.Model.Member.MemberAccount member = new QuameLor.Model.Member.MemberAccount();
            Model.Member.MemberInfo memberInfo = new Model.Member.MemberInfo();

            string vode = PageRequest.GetFormString("txtValidateCode");
            string username = PageRequest.GetFormString("txtName");
            string email = PageRequest.GetFormString("txtEmail");
            string password = PageRequest.GetFormString("txtPassword");


            // Both branches run the same checks in the same order: registration open, email
            // length, email empty, email format, email taken, username taken, forbidden list,
            // wildcard forbidden list, then password empty, shorter than 6, longer than 30, and
            // finally the captcha. In this branch each failure writes an error object, ends the
            // response and returns at the first failing check.
            if (PageRequest.GetFormInt("ajax") == 1)
            {
                if (!sysconfig.IsRegistered)
                {
                    context.Response.Write("{error:{message:'目前不允许新用户注册！'}}");
                    context.Response.End();
                    return;
                }
                // The length limit of 30 is measured after trimming, but the format and existence
                // checks below use the untrimmed value.
                if (email.Trim().Length > 30)
                {
                    context.Response.Write("{error:{message:'您的Email地址过长！'}}");
                    context.Response.End();
                    return;
                }
                if (email.Trim() == "")
                {
                    context.Response.Write("{error:{message:'请输入你的Email地址！'}}");
                    context.Response.End();
                    return;
                }
                // The address needs word characters before "@", and a domain with at least one dot
                // before a final alphanumeric label. For example, "a.b-c@mail-x.example.cn"
                // passes, while "a@b" fails because it has no ".label" ending.
                if (!Regex.Match(email, @"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                {
                    context.Response.Write("{error:{message:'请输入有效的Email地址！'}}");
                    context.Response.End();
                    return;
                }
                // These store lookups run before the captcha is compared, so taken emails and
                // usernames are reported even when the captcha is wrong.
                if (bll.ExistEmail(email))
                {
                    context.Response.Write("{error:{message:'已经存在该邮箱！'}}");
                    context.Response.End();
                    return;
                }
                if (bll.Exists(username))
                {
                    context.Response.Write("{error:{message:'已经存在该账号！'}}");
                    context.Response.End();
                    return;
                }
                // This is a substring test against the whole comma-separated list string, not a
                // per-entry match. With ForbidUserId "root,test", the username "est" is rejected
                // because IndexOf finds it inside "test". An empty username gives IndexOf 0 and is
                // rejected here as well.
                if (sysconfig.ForbidUserId.IndexOf(email) >= 0)
                {
                    context.Response.Write("{error:{message:'禁止使用该邮箱！'}}");
                    context.Response.End();
                    return;
                }
                if (sysconfig.ForbidUserId.IndexOf(username) >= 0)
                {
                    context.Response.Write("{error:{message:'禁止使用该账号！'}}");
                    context.Response.End();
                    return;
                }
                // Wildcard matching runs only when the list contains '*'. The list is split on
                // both the ASCII comma and the full-width comma, so either separator works in the
                // setting.
                if (sysconfig.ForbidUserId.Contains('*') && sysconfig.ForbidUserId.Split(",，".ToCharArray()).Length > 0)
                {
                    foreach (string strForbidUseIdTmp in sysconfig.ForbidUserId.Split(",，".ToCharArray()))
                    {
                        string strForbidUseId = strForbidUseIdTmp;
                        if (Regex.Match(email, @"^" + strForbidUseId.Replace("*", @"[\@\.\-A-Za-z0-9]*") + @"$", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                        {
                            context.Response.Write("{error:{message:'禁止使用该邮箱！'}}");
                            context.Response.End();
                            return;
                        }
                        else if (Regex.Match(username, @"^" + strForbidUseId.Replace("*", @"\S*") + @"$", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                        {
                            context.Response.Write("{error:{message:'禁止使用该账号！'}}");
                            context.Response.End();
                            return;
                        }
                    }
                }
                // The empty test uses the raw value, while the length tests trim first. For
                // example, "   abc   " is not empty but has a trimmed length of 3 and fails the
                // minimum of 6.
                if (password == "")
                {
                    context.Response.Write("{error:{message:'密码不能为空！'}}");
                    context.Response.End();
                    return;
                }
                if (password.Trim().Length < 6)
                {
                    context.Response.Write("{error:{message:'密码不能小于6位！'}}");
                    context.Response.End();
                    return;
                }
                if (password.Trim().Length > 30)
                {
                    context.Response.Write("{error:{message:'密码不能大于30位！'}}");
                    context.Response.End();
                    return;
                }
                // The captcha is compared case-insensitively by upper-casing both sides, so "ab3x"
                // matches a stored "AB3X".
                if (!HttpContext.Current.Session["registerCheckCode"].ToString().ToUpper().Equals(vode.ToUpper()))
                {
                    context.Response.Write("{error:{message:'验证码错误！'}}");
                    context.Response.End();
                    return;
                }
            }
            else
            {
                // Same checks as the ajax branch, reported through Script.AlertAndGoBack instead
                // of a written error object.
                if (!sysconfig.IsRegistered)
                {
                    Script.AlertAndGoBack("目前不允许新用户注册！");
                }
                if (email.Trim().Length > 30)
                {
                    Script.AlertAndGoBack("您的Email地址过长！");
                }
                if (email.Trim() == "")
                {
                    Script.AlertAndGoBack("请输入你的Email地址！");
                }
                if (!Regex.Match(email, @"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                {
                    Script.AlertAndGoBack("请输入有效的Email地址！");
                }
                if (bll.ExistEmail(email))
                {
                    Script.AlertAndGoBack("已经存在该邮箱！");
                }
                if (bll.Exists(username))
                {
                    Script.AlertAndGoBack("已经存在该账号！");
                }
                if (sysconfig.ForbidUserId.IndexOf(email) >= 0)
                {
                    Script.AlertAndGoBack("禁止使用该邮箱！");
                }
                if (sysconfig.ForbidUserId.IndexOf(username) >= 0)
                {
                    Script.AlertAndGoBack("禁止使用该账号！");
                }
                if (sysconfig.ForbidUserId.Contains('*') && sysconfig.ForbidUserId.Split(",，".ToCharArray()).Length > 0)
                {
                    foreach (string strForbidUseIdTmp in sysconfig.ForbidUserId.Split(",，".ToCharArray()))
                    {
                        string strForbidUseId = strForbidUseIdTmp;
                        if (Regex.Match(email, @"^" + strForbidUseId.Replace("*", @"[\@\.\-A-Za-z0-9]*") + @"$", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                        {
                            Script.AlertAndGoBack("禁止使用该邮箱！");
                            // Stops the wildcard loop after the first entry that matches.
                            break;
                        }
                        else if (Regex.Match(username, @"^" + strForbidUseId.Replace("*", @"\S*") + @"$", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                        {
                            Script.AlertAndGoBack("禁止使用该账号！");
                            break;
                        }
                    }
                }
                if (password == "")
                {
                    Script.AlertAndGoBack("密码不能为空！");
                }
                if (password.Trim().Length < 6)
                {
                    Script.AlertAndGoBack("密码不能小于6位！");
                }
                if (password.Trim().Length > 30)
                {
                    Script.AlertAndGoBack("密码不能大于30位！");
                }
                if (!HttpContext.Current.Session["registerCheckCode"].ToString().ToUpper().Equals(vode.ToUpper()))
                {
                    Script.AlertAndGoBack("验证码错误！");
                }
            }

            // State is 1 when the AdminValidate setting is on and 0 otherwise. The same flag
            // decides further down whether the new member is logged into the session straight
            // away.
            member.State = sysconfig.AdminValidate ? 1 : 0;
            member.Coupons = 0;
            member.Points = 0;
            // The default group comes from site settings and is converted to an int. A non-numeric
            // setting would throw here, outside the forum try block.
            member.UserGroup = Convert.ToInt32(sysconfig.UserDefaultGroup);
            member.UserType = 0;
            member.UserId = username;
            member.PassWord = password;
            member.Signed = Guid.NewGuid().ToString();
            member.Question = string.Empty;
            member.Answer = string.Empty;
            member.Email = email;
            member.RegisterDate = DateTime.Now;
            member.RegisterIP = context.Request.UserHostAddress;
            member.LastLoginDate = DateTime.Now;
            member.LastLoginIP = context.Request.UserHostAddress;
            member.LoginTimes = 0;
            member.Capital = 0;
            // Sets the membership to expire six months after registration. For example, a
            // registration on the 15th of one month is valid until the 15th of the sixth month
            // after it.
            member.PeriodOfValidity = Convert.ToDateTime(DateTime.Now.AddMonths(6));
            // The "asFrom" cookie records the referral source and defaults to "0" when absent. The
            // presence of this cookie also selects the redirect target after a successful save.
            string asFrom = HttpContext.Current.Request.Cookies["asFrom"] == null ? "0" : HttpContext.Current.Request.Cookies["asFrom"].Value;
            member.FromWhere = asFrom;

            // Profile fields are either left blank or set to fixed default text. Birthday defaults
            // to the registration moment and Sex to 1.
            memberInfo.PrivacySettings = 1;
            memberInfo.TrueName = string.Empty;
            memberInfo.Title = string.Empty;
            memberInfo.Photo = string.Empty;
            memberInfo.Birthday = DateTime.Now;
            memberInfo.PapersType = string.Empty;
            memberInfo.PapersNumber = string.Empty;
            memberInfo.Origin = string.Empty;
            memberInfo.Nation = string.Empty;
            memberInfo.Sex = 1;
            memberInfo.Marriage = "请选择";
            memberInfo.Education = "请选择";
            memberInfo.GraduateSchool = string.Empty;
            memberInfo.Province = string.Empty;
            memberInfo.City = string.Empty;
            memberInfo.Borough = string.Empty;
            memberInfo.Address = string.Empty;
            memberInfo.Zip = string.Empty;
            memberInfo.OfficePhone = string.Empty;
            memberInfo.HomePhone = string.Empty;
            memberInfo.MobilePhone = string.Empty;
            memberInfo.HandPhone = string.Empty;
            memberInfo.Fax = string.Empty;
            memberInfo.PersonWebSite = string.Empty;
            memberInfo.QQ = string.Empty;
            memberInfo.MSN = string.Empty;
            memberInfo.ICQ = string.Empty;
            memberInfo.UC = string.Empty;
            memberInfo.LifeHobbies = string.Empty;
            memberInfo.CultureHobbies = string.Empty;
            memberInfo.Entertainment = string.Empty;
            memberInfo.SportsHobbies = string.Empty;
            memberInfo.OtherHobbies = string.Empty;
            memberInfo.IncName = string.Empty;
            memberInfo.Department = string.Empty;
            memberInfo.Positions = string.Empty;
            memberInfo.WorkRange = string.Empty;
            memberInfo.IncAddress = string.Empty;
            memberInfo.MonthlyInCome = string.Empty;
            memberInfo.AddressType = "其他";
            memberInfo.Height = "请选择";
            memberInfo.Weight = "请选择";
            memberInfo.Carer = "请选择";
            memberInfo.Industry = "请选择";
            memberInfo.InCome = "请选择";
            memberInfo.ShoesSize = "请选择";
            memberInfo.ColorList = string.Empty;
            memberInfo.StyleList = string.Empty;
            memberInfo.FaverBrand = string.Empty;
            memberInfo.IntroducSelf = string.Empty;

            // Forum registration happens before the local save. A forum error or any exception
            // returns early, so no local account is created when the forum step fails.
            if (sysconfig.IsOpenBBS)
            {
                try
                {
                    if (sysconfig.ConfigApplicationInfoCollection.Count > 0)
                    {
                        foreach (ApplicationInfo info in sysconfig.ConfigApplicationInfoCollection)
                        {
                            // Only the application entry with this exact AppName is used; all
                            // other configured applications are skipped.
                            if (info.AppName != "QuameLor-Forum-DNT")
                                continue;

                            Dictionary<string, string> requestParams = new Dictionary<string, string>();
                            requestParams["api_key"] = info.APIKey;
                            // The call_id is the current tick count, which gives each request a
                            // fresh value.
                            requestParams["call_id"] = DateTime.Now.Ticks.ToString();
                            requestParams["email"] = member.Email;
                            requestParams["format"] = "XML";
                            requestParams["method"] = "auth.register";
                            requestParams["password"] = member.PassWord;
                            requestParams["user_name"] = member.UserId;
                            // The signature is computed over all the other parameters using the
                            // application secret. The same helper, called with an empty secret and
                            // false, then produces the query string sent to restserver.aspx.
                            requestParams["sig"] = DEncryptHelper.GetSignature(requestParams, info.Secret, true);
                            string getUrl = sysconfig.BbsPath.TrimEnd('/') + "/services/restserver.aspx?" + DEncryptHelper.GetSignature(requestParams, "", false);
                            XmlDocument xmldoc = new XmlDocument();
                            // The forum reply is fetched and parsed from the URL directly, with
                            // DTD processing prohibited.
                            using (XmlReader reader = XmlReader.Create(getUrl, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                                xmldoc.Load(reader);
                            // Any error_msg element in the reply aborts registration and passes
                            // the forum's own message back to the user.
                            XmlNode node = xmldoc.SelectSingleNode("//error_msg");
                            if (node != null)
                            {
                                if (PageRequest.GetFormInt("ajax") == 1) context.Response.Write("{error:{message:'" + node.InnerText + "'}}");
                                else
                                    Script.AlertAndGoBack(node.InnerText);
                                return;
                            }
                            node = xmldoc.DocumentElement;
                            // A successful reply has the root auth_register_response, whose text
                            // is the forum's new user id. That id is used only in the cookie
                            // below, because intMemberId is replaced by the local id from bll.Add.
                            if (node != null && node.Name == "auth_register_response")
                            {
                                intMemberId = int.Parse(node.InnerText);
                                //写cookie
                                getUrl = context.Server.MapPath("~/Forum.DNT/config/general.config");
                                xmldoc = new XmlDocument();
                                xmldoc.Load(getUrl);
                                XmlNode xncd = xmldoc.SelectSingleNode("//CookieDomain");
                                string bbsDomain = xncd == null ? string.Empty : xncd.InnerText;
                                string outCookieData = "userid=" + intMemberId;
                                requestParams = new Dictionary<string, string>();
                                requestParams["api_key"] = info.APIKey;
                                requestParams["call_id"] = DateTime.Now.Ticks.ToString();
                                requestParams["format"] = "XML";
                                // A second signed call asks the forum to encode the password,
                                // passing this session's id as session_key. If the reply root is
                                // not auth_encodePassword_response, the cookie is built without a
                                // password field.
                                requestParams["method"] = "auth.encodePassword";
                                requestParams["password"] = member.PassWord;
                                requestParams["session_key"] = context.Session.SessionID;
                                requestParams["sig"] = DEncryptHelper.GetSignature(requestParams, info.Secret, true);
                                getUrl = sysconfig.BbsPath.TrimEnd('/') + "/services/restserver.aspx?" + DEncryptHelper.GetSignature(requestParams, "", false);
                                xmldoc = new XmlDocument();
                                using (XmlReader reader = XmlReader.Create(getUrl, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                                    xmldoc.Load(reader);
                                node = xmldoc.DocumentElement;
                                if (node != null && node.Name == "auth_encodePassword_response")
                                {
                                    outCookieData = outCookieData + "&password=" + node.InnerText;
                                }
                                // Fixed forum preferences are appended to the cookie value. For
                                // example, with a forum id of 57 and an encoded password, the
                                // value starts "userid=57&password=...&tpp=0".
                                outCookieData += "&tpp=0&ppp=0&pmsound=0&invisible=0&referer=index.aspx&sigstatus=0&expires=43200";
                                // An already-expired "dnt" cookie is appended first to clear any
                                // existing one, then a fresh "dnt" cookie valid for seven days is
                                // appended. Both use the same domain rule, so the second one
                                // replaces the first.
                                HttpCookie badmincook = new HttpCookie("dnt");
                                badmincook.Values.Clear();
                                badmincook.Expires = System.DateTime.Now.AddYears(-1);
                                if (!string.IsNullOrEmpty(bbsDomain)) badmincook.Domain = bbsDomain;
                                context.Response.AppendCookie(badmincook);
                                badmincook = new HttpCookie("dnt");
                                badmincook.Value = outCookieData;
                                badmincook.Expires = DateTime.Now.AddDays(7);
                                if (!string.IsNullOrEmpty(bbsDomain)) badmincook.Domain = bbsDomain;
                                context.Response.AppendCookie(badmincook);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception from the forum calls, XML parsing or int.Parse ends
                    // registration with a generic failure message.
                    if (PageRequest.GetFormInt("ajax") == 1) context.Response.Write("{error:{message:'注册失败！'}}");
                    else
                        Script.AlertAndGoBack("注册失败！");
                    return;
                }
            }
            // bll.Add stores both records and returns the new member id. Only a value above 0 is
            // treated as success.
            intMemberId = bll.Add(member, memberInfo);
            if (intMemberId > 0)
            {
                // All three captcha keys are removed so the same code cannot be submitted again in
                // this session.
                context.Session.Remove("registerCheckCode");
                context.Session.Remove("loginCheckCode");
                context.Session.Remove("CheckCode");
                // Members awaiting admin approval (AdminValidate on) are saved but not logged in.
                // Otherwise these session keys make the member logged in immediately.
                if (!sysconfig.AdminValidate)
                {
                    HttpContext.Current.Session["MemberID"] = intMemberId.ToString();
                    HttpContext.Current.Session["MemberName"] = member.UserId;
                    HttpContext.Current.Session["MemberEmail"] = member.Email;
                    HttpContext.Current.Session["MemberType"] = member.UserType;
                    HttpContext.Current.Session["MemberGroup"] = member.UserGroup;
                    HttpContext.Current.Session["MemberPoints"] = member.Points;
                }
                if (HttpContext.Current.Request.Cookies["asFrom"] == null)
                {

                    // Without an asFrom cookie, the member is sent back to the referring page, or
                    // to the site home when there is no referrer.
                    if (PageRequest.GetFormInt("ajax") == 1) context.Response.Write("{success:{redirect:'" + (context.Request.UrlReferrer != null ? context.Request.UrlReferrer.ToString() : sysconfig.SiteHttp) + "'}}");
                    else
                        Script.AlertAndRedirect("注册成功！", context.Request.UrlReferrer != null ? context.Request.UrlReferrer.ToString() : sysconfig.SiteHttp);
                }
                else
                {
                    //只回到本站的地址
                    HttpCookie comeUrl = HttpContext.Current.Request.Cookies["comeUrl"];
                    // The redirect uses the "comeUrl" cookie only when LoginForm.IsSiteUrl accepts
                    // it against the site address. A missing or rejected value falls back to the
                    // site home.
                    string backUrl = comeUrl != null && LoginForm.IsSiteUrl(comeUrl.Value, sysconfig.SiteHttp) ? comeUrl.Value : sysconfig.SiteHttp;
                    if (PageRequest.GetFormInt("ajax") == 1) context.Response.Write("{success:{redirect:'" + backUrl + "'}}");
                    else
                        Script.AlertAndRedirect("注册成功！", backUrl);
                }
            }
            else
            {
                // Reached when bll.Add returns 0 or less; in that case nothing is written to the
                // session.
                if (PageRequest.GetFormInt("ajax") == 1) context.Response.Write("{error:{message:'注册失败！'}}");
                else
                    Script.AlertAndGoBack("注册失败！");
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request instead of
        /// reusing one.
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
