/*
 * Saves a member's edited profile from a posted form in one pass. On a request that is not a
 * postback of this page, it looks up the current member id and loads that member's profile and
 * account records. It overwrites their fields with form values read through PageRequest, blanks
 * many profile fields to string.Empty, and checks several fields with AlertAndGoBack alerts. It
 * then writes the profile before the account and ends by alerting success and redirecting to the
 * Edit_UserInfo page under membercenter.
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
    public class Edit_Info1 : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            if (IsPostBack == false) {
                // The same id keys both the profile record here and the account record below, so
                // both updates apply to one member.
                int mid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
                MemberInfo bll = new MemberInfo();
                QuameLor.Model.Member.MemberInfo model = bll.GetModel(mid);

                //基本信息
                MemberAccount act = new MemberAccount();
                QuameLor.Model.Member.MemberAccount acmodel = act.GetModel(mid);
                acmodel.Email = QuameLor.Common.WebPage.PageRequest.GetFormString("txtEmail");
                // The account's password is set to an empty string before the account update
                // rather than taken from the form.
                acmodel.PassWord = "";
                model.PrivacySettings = 1;
                //我来这里--基本资料
                model.TrueName = QuameLor.Common.WebPage.PageRequest.GetFormString("txtTrueName");
                if (model.TrueName.Length > 20) { Common.WebPage.Script.AlertAndGoBack("姓名过长！"); }
                model.Title = string.Empty;
                model.Photo = string.Empty;
                string nianchu = (QuameLor.Common.WebPage.PageRequest.GetFormString("ddlYear"));
                string yuechu = (QuameLor.Common.WebPage.PageRequest.GetFormString("ddlMonth"));
                string richu = (QuameLor.Common.WebPage.PageRequest.GetFormString("ddlDay"));
                // The three drop-down values are joined with hyphens as year-month-day text and
                // parsed; an empty value or a day past the month's end makes Convert.ToDateTime
                // throw a FormatException instead of raising an alert.
                DateTime bir = Convert.ToDateTime(nianchu + "-" + yuechu + "-" + richu);
                model.Birthday = bir;
                model.PapersType = string.Empty;
                model.PapersNumber = string.Empty;
                model.Origin = string.Empty;
                model.Nation = string.Empty;
                model.Sex = Convert.ToInt32(QuameLor.Common.WebPage.PageRequest.GetFormInt("ddlSex"));
                model.Marriage = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlMarriage");
                model.Education = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlEducation");
                model.GraduateSchool = string.Empty;
                model.Province = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlProvince");
                // Province, city and borough are each required; an empty selection raises its own
                // alert, checked in that order.
                if (model.Province == "") { Common.WebPage.Script.AlertAndGoBack("请选择居住的省份！"); }
                model.City = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlCity");
                if (model.City == "") { Common.WebPage.Script.AlertAndGoBack("请选择居住的城市！"); }
                model.Borough = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlBorough");
                if (model.Borough == "") { Common.WebPage.Script.AlertAndGoBack("请选择居住的地区！"); }
                model.Address = QuameLor.Common.WebPage.PageRequest.GetFormString("txtAddress");
                if (model.Address.Length > 100) { Common.WebPage.Script.AlertAndGoBack("您填写的住址过长！"); }
                model.Zip = QuameLor.Common.WebPage.PageRequest.GetFormString("txtZip");
                // The postal code must be exactly six characters; five or seven both fail, and the
                // characters themselves are not checked.
                if (model.Zip.Length != 6) { Common.WebPage.Script.AlertAndGoBack("请填写正确的邮政编码！"); }
                model.OfficePhone = string.Empty;
                model.HomePhone = QuameLor.Common.WebPage.PageRequest.GetFormString("txtHomePhone");
                model.MobilePhone = QuameLor.Common.WebPage.PageRequest.GetFormString("txtMobilePhone");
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

                model.AddressType = QuameLor.Common.WebPage.PageRequest.GetFormString("rabAddressType");
                //我来这里--身体状况
                model.Height = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlHeight");
                model.Weight = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlWeight");

                //我来这里--职业状况
                model.Carer = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlCarer");
                model.Industry = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlIndustry");
                model.InCome = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlInCome");

                //购物习惯
                model.ShoesSize = QuameLor.Common.WebPage.PageRequest.GetFormString("ddlShoesSize");
                model.ColorList = QuameLor.Common.WebPage.PageRequest.GetFormString("ColorList");
                model.StyleList = QuameLor.Common.WebPage.PageRequest.GetFormString("StyleList");
                // The three long-text fields are checked as an else-if chain, so only the first
                // one over 200 characters raises an alert; with the brand at 250 and the
                // self-introduction at 300 characters, only the brand message appears.
                if (QuameLor.Common.WebPage.PageRequest.GetFormString("txtBrand").Length > 200) {
                    QuameLor.Common.WebPage.Script.AlertAndGoBack("喜欢的服装品牌字数不能超过200 ！");
                }
                else if (QuameLor.Common.WebPage.PageRequest.GetFormString("txtEntertainment").Length > 200) {
                    QuameLor.Common.WebPage.Script.AlertAndGoBack("兴趣爱好字数不能超过200 ！");
                }
                else if (QuameLor.Common.WebPage.PageRequest.GetFormString("txtIntroducSelf").Length > 200) {
                    QuameLor.Common.WebPage.Script.AlertAndGoBack("自我介绍字数不能超过200 ！");
                }
                model.FaverBrand = QuameLor.Common.WebPage.PageRequest.GetFormString("txtBrand");
                model.Entertainment = QuameLor.Common.WebPage.PageRequest.GetFormString("txtEntertainment");
                model.IntroducSelf = QuameLor.Common.WebPage.PageRequest.GetFormString("txtIntroducSelf");

                // The profile is written before the account, and both updates go through the
                // business-layer objects created above.
                bll.Update(model);

                act.Update(acmodel);
                // The redirect target is built by UrlStr from the page name Edit_UserInfo, an
                // empty second argument and the membercenter/ folder.
                QuameLor.Common.WebPage.Script.AlertAndRedirect("更新成功！", QuameLor.TemplateAction.Common.UrlStr("Edit_UserInfo", "", "membercenter/"));

            }

        }
    }
}
