/*
 * Processes a member sign-up form submitted to this page. It reads the email, password and
 * verification code fields and checks them one after another against site parameters, existing
 * accounts and the code held in Session["CheckCode"]. It then fills an account record and a
 * profile record with defaults and hands both to MemberAccount.Add. When Add returns a positive
 * value, the new member is put into the session unless AdminValidate is set. The browser is then
 * sent to the comeUrl cookie if LoginForm.IsSiteUrl accepts it, or otherwise to the site root.
 */
using System;
using System.Text.RegularExpressions;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;

namespace QuameLor.Web.filehandle
{
	/// <summary>
	/// 会员注册
	/// </summary>
	public class UserRegForm : System.Web.UI.Page
	{
	
		/// <summary>
		/// All work happens only when IsPostBack is false, so the form fields are read on a request
		/// that ASP.NET does not treat as a postback of this page.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
            if (!IsPostBack)
            {
                String jsMsg = string.Empty;
                int ResultValue = 0;

                // A missing CheckCode session value is reported as disabled cookies, since the
                // session that should carry the code did not survive to this request.
                if (System.Web.HttpContext.Current.Session["CheckCode"] == null)
                {
                    jsMsg = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本网站。";
                    Script.AlertAndGoBack(jsMsg);
                }

                UI.SysParameter sParameter = new UI.SysParameter();
                QuameLor.BLL.Member.MemberAccount Account = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount Account_Detail = new QuameLor.Model.Member.MemberAccount();
                QuameLor.Model.Member.MemberInfo memberInfo = new QuameLor.Model.Member.MemberInfo();



                string TxtValidate_Code = PageRequest.GetFormString("txtValidate_Code");
                string TxtEmail = PageRequest.GetFormString("txtEmail");
                string TxtPassWord = PageRequest.GetFormString("txtPassWord");


                if (!sParameter.IsRegistered)
                {
                    Script.AlertAndGoBack("目前不允许新用户注册！");
                }
                if (TxtEmail.Trim().Length > 24)
                {
                    Script.AlertAndGoBack("您的Email地址过长！");
                }
                if (TxtEmail.Trim() == "")
                {
                    Script.AlertAndGoBack("请输入你的Email地址！");
                }
                if (!(Regex.Match(TxtEmail, @"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled)).Success)
                {
                    Script.AlertAndGoBack("请输入有效的Email地址！");
                }
                if (Account.Exists(TxtEmail))
                {
                    Script.AlertAndGoBack("已经存在该账号！");
                }
                if (sParameter.ForbidUserId.IndexOf(TxtEmail) >= 0)
                {
                    Script.AlertAndGoBack("禁止使用该账号！");
                }
                if (TxtPassWord == "")
                {
                    Script.AlertAndGoBack("密码不能为空！");
                }
                // Length is counted on the trimmed password, so leading and trailing spaces do not
                // count toward the 6 to 16 range.
                if (TxtPassWord.Trim().Length < 6)
                {
                    Script.AlertAndGoBack("密码不能小于6位！");
                }
                if (TxtPassWord.Trim().Length > 16)
                {
                    Script.AlertAndGoBack("密码不能大于16位！");
                }

                // Both sides are upper-cased, so the verification code matches regardless of
                // letter case.
                if (!System.Web.HttpContext.Current.Session["CheckCode"].ToString().ToUpper().Equals(TxtValidate_Code.ToUpper()))
                {
                    Script.AlertAndGoBack("验证码错误！");
                }




                // State is 1 when AdminValidate is on and 0 otherwise. The same flag later decides
                // whether the member is signed in right away.
                Account_Detail.State = (sParameter.AdminValidate ? 1 : 0);
                Account_Detail.Coupons = 0;
                Account_Detail.Points = 0;
                Account_Detail.UserGroup = Convert.ToInt32(sParameter.UserDefaultGroup);
                Account_Detail.UserType = 0;
                Account_Detail.UserId = TxtEmail;
                Account_Detail.PassWord = TxtPassWord;
                // Each registration gets a freshly generated GUID string.
                Account_Detail.Signed = Guid.NewGuid().ToString();
                Account_Detail.Question = String.Empty;
                Account_Detail.Answer = String.Empty;
                Account_Detail.Email = TxtEmail;
                Account_Detail.RegisterDate = DateTime.Now;
                Account_Detail.RegisterIP = Request.UserHostAddress;
                Account_Detail.LastLoginDate = DateTime.Now;
                Account_Detail.LastLoginIP = Request.UserHostAddress;
                Account_Detail.LoginTimes = 1;
                Account_Detail.Capital = 0;
                // The account's validity period runs six months from the moment of registration.
                Account_Detail.PeriodOfValidity = System.DateTime.Now.AddMonths(6);

                // The source is taken from the asFrom cookie, and "0" is used when that cookie is
                // absent.
                String fromWhere = System.Web.HttpContext.Current.Request.Cookies["asFrom"] == null ? "0" : System.Web.HttpContext.Current.Request.Cookies["asFrom"].Value;
                Account_Detail.FromWhere = fromWhere;

                memberInfo.PrivacySettings = 1;

                memberInfo.TrueName = String.Empty;
                memberInfo.Title = String.Empty;
                memberInfo.Photo = String.Empty;
                // Birthday defaults to the registration moment, because the form does not collect
                // it.
                memberInfo.Birthday = DateTime.Now;
                memberInfo.PapersType = String.Empty;
                memberInfo.PapersNumber = String.Empty;
                memberInfo.Origin = String.Empty;
                memberInfo.Nation = String.Empty;
                memberInfo.Sex = 1;
                // Choice-style fields are given the literal text 请选择 ("please select") rather than
                // an empty string, as are Education, Height, Weight, Carer, Industry, InCome and
                // ShoesSize below.
                memberInfo.Marriage = "请选择";
                memberInfo.Education = "请选择";
                memberInfo.GraduateSchool = String.Empty;
                memberInfo.Province = String.Empty;
                memberInfo.City = String.Empty;
                memberInfo.Borough = String.Empty;
                memberInfo.Address = String.Empty;
                memberInfo.Zip = String.Empty;
                memberInfo.OfficePhone = String.Empty;
                memberInfo.HomePhone = String.Empty;
                memberInfo.MobilePhone = String.Empty;
                memberInfo.HandPhone = String.Empty;
                memberInfo.Fax = String.Empty;
                memberInfo.PersonWebSite = String.Empty;
                memberInfo.QQ = String.Empty;
                memberInfo.MSN = String.Empty;
                memberInfo.ICQ = String.Empty;
                memberInfo.UC = String.Empty;
                memberInfo.LifeHobbies = String.Empty;
                memberInfo.CultureHobbies = String.Empty;
                memberInfo.Entertainment = String.Empty;
                memberInfo.SportsHobbies = String.Empty;
                memberInfo.OtherHobbies = String.Empty;
                memberInfo.IncName = String.Empty;
                memberInfo.Department = String.Empty;
                memberInfo.Positions = String.Empty;
                memberInfo.WorkRange = String.Empty;
                memberInfo.IncAddress = String.Empty;
                memberInfo.MonthlyInCome = String.Empty;
                memberInfo.AddressType = "其他";
                memberInfo.Height = "请选择";
                memberInfo.Weight = "请选择";
                memberInfo.Carer = "请选择";
                memberInfo.Industry = "请选择";
                memberInfo.InCome = "请选择";
                memberInfo.ShoesSize = "请选择";
                memberInfo.ColorList = String.Empty;
                memberInfo.StyleList = String.Empty;
                memberInfo.FaverBrand = String.Empty;
                memberInfo.IntroducSelf = String.Empty;


                // Only a positive return counts as success. That value is also stored as MemberID
                // in the session.
                ResultValue = Account.Add(Account_Detail, memberInfo);
                if (ResultValue > 0)
                {
                    // When administrator validation is required, no session login is made, so the
                    // member is registered but not signed in.
                    if (!sParameter.AdminValidate)
                    {
                        System.Web.HttpContext.Current.Session["MemberID"] = ResultValue.ToString();
                        System.Web.HttpContext.Current.Session["MemberName"] = TxtEmail;
                    }
                    // The comeUrl cookie is followed only if it exists and IsSiteUrl accepts it
                    // against SiteHttp. Any other value falls back to the site root.
                    if (System.Web.HttpContext.Current.Request.Cookies["comeUrl"] == null
                        || !LoginForm.IsSiteUrl(System.Web.HttpContext.Current.Request.Cookies["comeUrl"].Value, sParameter.SiteHttp))
                    {
                        Script.AlertAndRedirect("注册成功！", sParameter.SiteHttp);
                    }
                    else
                    {
                        Script.AlertAndRedirect("注册成功！", System.Web.HttpContext.Current.Request.Cookies["comeUrl"].Value);
                    }
                }
                else
                {
                    Script.AlertAndGoBack("注册失败！");
                }
            }
		}
	}
}
