/*
 * An HTTP handler with session access edits the current member's data. The "op" query value picks
 * the branch: no value updates the full profile from form fields, "update_email" changes only the
 * email, and "update_pwd" changes the password after checking the old one. Every branch reports
 * through the Script alert helpers, and the success paths of the profile and email updates
 * redirect to the referrer or the site root.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Security;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;
namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// Edit_Info 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Edit_Info : IHttpHandler, IRequiresSessionState
    {
        #region IHttpHandler 成员

        public void ProcessRequest(HttpContext context)
        {
            int memberId = QuameLor.Web.UI.MemberInfo.GetMemeberId();
            // Member ids below 10 are treated as restricted and get an alert.
            if (memberId < 10)
            {
                Script.Alert("操作受限制！");
            }

            // Any op value other than empty, "update_email" or "update_pwd" matches no branch and
            // writes nothing.
            string op = PageRequest.GetQueryString("op");
            if (string.IsNullOrEmpty(op))
            {
                context.Response.ContentType = "text/html";
                #region 更新基本资料
                
                QuameLor.BLL.Member.MemberInfo yonghu = new QuameLor.BLL.Member.MemberInfo();
                QuameLor.Model.Member.MemberInfo model = yonghu.GetModel(memberId);
                QuameLor.BLL.Member.MemberAccount maccount = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount maccountmodel = maccount.GetModel(memberId);
                // The email is written through MemberAccount right away, before any of the profile
                // checks below and separately from the MemberInfo update at the end.
                maccount.Amend(memberId, "Email", PageRequest.GetFormString("txtEmail"));
                model.PrivacySettings = 1;
                model.TrueName = PageRequest.GetFormString("txtTrueName");
                if (model.TrueName.Length > 20)
                {
                    Script.AlertAndGoBack("姓名过长！");
                }
                // Fields this form does not offer are set to empty strings on every save, so any
                // earlier value stored in them is replaced when the model is updated.
                model.Title = string.Empty;
                model.Photo = string.Empty;
                DateTime selectTime;
                // The birthday must parse with DateTime.TryParse; on failure selectTime holds
                // DateTime.MinValue.
                if (!DateTime.TryParse(PageRequest.GetFormString("txtBirthday"), out selectTime))
                {
                    Script.AlertAndGoBack("请填写正确的生日！");
                }
                model.Birthday = selectTime;


                model.PapersType = string.Empty;
                model.PapersNumber = string.Empty;
                model.Origin = string.Empty;
                model.Nation = string.Empty;
                model.Sex = Convert.ToInt32(PageRequest.GetFormInt("ddlSex"));
                model.Marriage = PageRequest.GetFormString("ddlMarriage");
                model.Education = PageRequest.GetFormString("ddlEducation");
                model.GraduateSchool = string.Empty;

                model.Province = PageRequest.GetFormString("ddlProvince");
                // Province, city and borough are each required to be non-empty, checked in that
                // order.
                if (model.Province == "")
                {
                    Script.AlertAndGoBack("请选择居住的省份！");
                }
                model.City = PageRequest.GetFormString("ddlCity");
                if (model.City == "")
                {
                    Script.AlertAndGoBack("请选择居住的城市！");
                }
                model.Borough = PageRequest.GetFormString("ddlBorough");
                if (model.Borough == "")
                {
                    Script.AlertAndGoBack("请选择居住的地区！");
                }
                model.Address = PageRequest.GetFormString("txtAddress");
                if (model.Address.Length > 100)
                {
                    Script.AlertAndGoBack("您填写的住址过长！");
                }
                model.Zip = PageRequest.GetFormString("txtZip");
                // Only the length is checked: exactly six characters are required, so "12345"
                // fails and any six characters pass.
                if (model.Zip.Length != 6)
                {
                    Script.AlertAndGoBack("请填写正确的邮政编码！");
                }

                model.OfficePhone = string.Empty;

                model.HomePhone = PageRequest.GetFormString("txtHomePhone");
                model.MobilePhone = PageRequest.GetFormString("txtMobilePhone");
                model.HandPhone = string.Empty;
                model.Fax = string.Empty;
                model.PersonWebSite = string.Empty;
                model.QQ = string.Empty;
                model.MSN = string.Empty;
                model.ICQ = string.Empty;
                model.UC = string.Empty;
                model.LifeHobbies = string.Empty;
                model.CultureHobbies = string.Empty;
                model.SportsHobbies = string.Empty;
                model.OtherHobbies = string.Empty;
                model.IncName = string.Empty;
                model.Department = string.Empty;
                model.Positions = string.Empty;
                model.WorkRange = string.Empty;
                model.IncAddress = string.Empty;
                model.MonthlyInCome = string.Empty;

                model.AddressType = PageRequest.GetFormString("rabAddressType");
                model.Height = PageRequest.GetFormString("ddlHeight");
                model.Weight = PageRequest.GetFormString("ddlWeight");
                model.Carer = PageRequest.GetFormString("ddlCarer");
                model.Industry = PageRequest.GetFormString("ddlIndustry");
                model.InCome = PageRequest.GetFormString("ddlInCome");
                model.ShoesSize = PageRequest.GetFormString("ddlShoesSize");
                model.ColorList = PageRequest.GetFormString("ColorList");
                model.StyleList = PageRequest.GetFormString("StyleList");
                // Because of the else-if chain, only the first over-long field among brand,
                // entertainment and self-introduction produces a message; the limit is more than
                // 200 characters.
                if (PageRequest.GetFormString("txtBrand").Length > 200)
                {
                    Script.AlertAndGoBack("喜欢的服装品牌字数不能超过200 ！");
                }
                else if (PageRequest.GetFormString("txtEntertainment").Length > 200)
                {
                    Script.AlertAndGoBack("兴趣爱好字数不能超过200 ！");
                }
                else if (PageRequest.GetFormString("txtIntroducSelf").Length > 200)
                {
                    Script.AlertAndGoBack("自我介绍字数不能超过200 ！");
                }
                // The three text fields are read from the form again here and stored as submitted.
                model.FaverBrand = PageRequest.GetFormString("txtBrand");
                model.Entertainment = PageRequest.GetFormString("txtEntertainment");
                model.IntroducSelf = PageRequest.GetFormString("txtIntroducSelf");

                // A single Update writes the whole MemberInfo model, including all fields reset
                // above.
                yonghu.Update(model);
                // Redirects to the referring page, or to SiteHttp when the request has no
                // referrer.
                Script.AlertAndRedirect("更新成功！", context.Request.UrlReferrer != null ? context.Request.UrlReferrer.ToString() : new SysParameter().SiteHttp);

                #endregion
            }
            else if (op == "update_email")
            {
                #region 更新邮箱
                QuameLor.BLL.Member.MemberAccount ac = new QuameLor.BLL.Member.MemberAccount();
                // Only the email column is changed here; no format check happens before Amend.
                ac.Amend(memberId, "Email", PageRequest.GetFormString("txtEmail"));
                Script.AlertAndRedirect("更新成功！", context.Request.UrlReferrer != null ? context.Request.UrlReferrer.ToString() : new SysParameter().SiteHttp);
                #endregion
            }
            else if (op == "update_pwd")
            {
                #region 修改密码
                QuameLor.BLL.Member.MemberAccount ym = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount yyy = new QuameLor.Model.Member.MemberAccount();

                string lpass = string.Empty;
                string pass1 = string.Empty;
                string pass2 = string.Empty;

                lpass = PageRequest.GetFormString("txtPwd");
                pass1 = PageRequest.GetFormString("txtRePwd1");
                pass2 = PageRequest.GetFormString("txtRePwd2");

                if (lpass != "")
                {
                    yyy = ym.GetModel(memberId);
                    // The old password is checked by encrypting the typed value with
                    // DEncryptHelper.Encrypt in mode 1 and comparing it to the stored PassWord.
                    if (!QuameLor.Common.Common.DEncryptHelper.Encrypt(lpass, 1).Equals(yyy.PassWord))
                    {
                        Script.AlertAndGoBack("旧密码错误！");
                    }
                    else if (pass1.Length < 6 || pass1.Length > 16)
                    {
                        Script.AlertAndGoBack("新密码错误！");
                    }
                    else if (!pass1.Equals(pass2))
                    {
                        Script.AlertAndGoBack("两次密码不一样！");
                    }
                    else
                    {
                        yyy.PassWord = pass1;
                         ym.Update(yyy);
                        Script.AlertAndGoBack("密码修改成功！");
                    }

                }
                else
                {
                    // An empty old password gets the same message as a wrong one.
                    Script.AlertAndGoBack("旧密码错误！");
                }
           
                #endregion
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
