/*
 * Gathers site-wide settings into one plain object: names, title, domain, the site, template,
 * logo, banner and BBS paths, meta text, contact numbers, record text and the user agreement.
 * CloseWebSite and CloseBBS are ints paired with the strings CloseWebSiteInfo and CloseBBSInfo,
 * and PublicMethod is also an int. No logic or defaults are defined here.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 网站设置
    /// </summary>
    public class WebSetting
    {
        public int Id { get; set; }
        public string WebSiteName { get; set; }
        public string WebSiteTitle { get; set; }
        public string WebSiteDomain { get; set; }
        public string WebSitePath { get; set; }
        public string TmplatePath { get; set; }
        public string LogoPath { get; set; }
        public string BannerPath { get; set; }
        public string MeteKey { get; set; }
        public string MeteInfo { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string ShopTel { get; set; }
        public string ServiceTel { get; set; }
        public string WebRecord { get; set; }
        public string UsersAgreement { get; set; }
        public int CloseWebSite { get; set; }
        public string CloseWebSiteInfo { get; set; }
        public int CloseBBS { get; set; }
        public string CloseBBSInfo { get; set; }
        public string BbsPath { get; set; }
        public int PublicMethod { get; set; }
    }
}
