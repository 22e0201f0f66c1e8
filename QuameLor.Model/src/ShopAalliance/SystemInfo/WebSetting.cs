/*
 * Holds the affiliate site settings in static properties, so an instance carries no data of its
 * own. Every reader in the application sees one shared set of values, and any assignment changes
 * them for all readers. Until something assigns them, strings are null and numbers are zero.
 */
using System;

namespace QuameLor.Model.ShopAalliance.SystemInfo
{
    /// <summary>
    /// 联盟网站设置（静态，GetModel 读入后全站共用）
    /// </summary>
    public class WebSetting
    {
        public static int Id { get; set; }
        public static string WebName { get; set; }
        public static string WebUrl { get; set; }
        public static string WebSitePath { get; set; }
        public static string WebShopUrl { get; set; }
        public static string WebBbsUrl { get; set; }
        public static string WebLogo { get; set; }
        public static string WebImgHttp { get; set; }
        public static string WebImgUrl { get; set; }
        public static string WebTel { get; set; }
        public static string WebFax { get; set; }
        public static string WebEmail { get; set; }
        public static string WebSalesTel { get; set; }
        public static int WebState { get; set; }
        public static string WebSateInfo { get; set; }
        /// <summary>
        /// MonthsBegTime, MonthsEndTime, EarningsTime, EarningsPercentage and Rate are plain ints,
        /// and nothing here checks their range.
        /// </summary>
        public static int MonthsBegTime { get; set; }
        public static int MonthsEndTime { get; set; }
        public static int EarningsTime { get; set; }
        public static int EarningsPercentage { get; set; }
        public static int Rate { get; set; }
        public static int AccessMode { get; set; }
        public static string MeteKey { get; set; }
        public static string MeteDescription { get; set; }
        public static string WebUrlSitePath { get; set; }
    }
}
