/*
 * Gathers site, shop and thumbnail settings behind read-only properties. Each settings table is
 * read through Load, which keeps the row in HttpContext.Items under a fixed key, so all
 * SysParameter instances in one request share a single read per table. Values that are not kept in
 * a table come from appSettings, with a default. The address properties combine the request's
 * scheme, host and port with the install directory from SiteOption. No property writes anything
 * back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Xml;
using QuameLor.Common.Common;
using QuameLor.Web.UI.SiteConfig;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 站点参数：网站设置(mx_websetting)、商城设置(mx_ShopSetting)、缩略图及水印设置(mx_thumbnailssetting)，
    /// 表中没有的取 Web.config 的 appSettings。每张表每个请求只读一次。
    /// </summary>
    public class SysParameter
    {
        #region 设置表

        /// <summary>
        /// 网站设置
        /// </summary>
        private QuameLor.Model.SystemInfo.WebSetting WebSetting
        {
            // The BLL object is created only inside the lambda, so Load never builds it when the
            // request already holds the row.
            get { return Load("SysParameter.WebSetting", () => new QuameLor.BLL.SystemInfo.WebSetting().GetModel()); }
        }

        /// <summary>
        /// 商城设置
        /// </summary>
        private QuameLor.Model.SystemInfo.ShopSetting ShopSetting
        {
            get { return Load("SysParameter.ShopSetting", () => new QuameLor.BLL.SystemInfo.ShopSetting().GetModel()); }
        }

        /// <summary>
        /// 缩略图及水印设置
        /// </summary>
        private QuameLor.Model.SystemInfo.ThumbnailsSetting ThumbnailsSetting
        {
            get { return Load("SysParameter.ThumbnailsSetting", () => new QuameLor.BLL.SystemInfo.ThumbnailsSetting().GetModel()); }
        }

        /// <summary>
        /// 读取一张设置表，结果存在当前请求里；表中没有数据时为空实体
        /// </summary>
        private static T Load<T>(string key, Func<T> read) where T : class, new()
        {
            // The class and new() constraints let Load test the kept item with "as" and build an
            // empty entity when read returns null.
            HttpContext context = HttpContext.Current;
            // Outside a request, for example on a background thread, HttpContext.Current is null
            // and the table is read again on every call, with nothing kept.
            T model = context == null ? null : context.Items[key] as T;
            if (model == null)
            {
                // An empty table yields a new entity with default field values, so the properties
                // below never see a null model.
                model = read() ?? new T();
                if (context != null) context.Items[key] = model;
            }
            return model;
        }

        /// <summary>
        /// Web.config 的 appSettings 值，没有时为 defaultValue
        /// </summary>
        private static string AppSetting(string key, string defaultValue)
        {
            // A key that is present but holds an empty value returns the empty string, not the
            // default.
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        #endregion

        #region 站点路径

        /// <summary>
        /// 站点的虚拟根目录，以 "/" 结尾（如 "/"）
        /// </summary>
        public string DummyPaht
        {
            // Returns the same value as SiteOption.Install_Dir, so paths built here and in the
            // cookie code share one root.
            get { return SiteOption.Install_Dir; }
        }

        /// <summary>
        /// 站点地址：协议、主机和端口，不带结尾的 "/"（如 "http://127.0.0.1:8080"）
        /// </summary>
        public string SiteHttp
        {
            get { return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority); }
        }

        /// <summary>
        /// 上传文件目录的地址，不带结尾的 "/"（如 "http://127.0.0.1:8080/uploadfiles"）；
        /// 最后一段是站点下的上传目录（appSettings "UploadFolder"，默认 uploadfiles）
        /// </summary>
        public string PicHttp
        {
            get { return SiteHttp + DummyPaht + AppSetting("UploadFolder", "uploadfiles"); }
        }

        /// <summary>
        /// 当前模板目录，相对站点根目录（如 "templates/default"）
        /// </summary>
        public string WebSiteTemplatePath
        {
            // Returned exactly as stored in the table, with no install directory or slash added.
            get { return WebSetting.TmplatePath; }
        }

        /// <summary>
        /// 是否使用伪静态地址（appSettings "ISRewrite"）
        /// </summary>
        public bool ISRewrite
        {
            // The compare ignores case, so "True" and "TRUE" count as true; any other text, such
            // as "1" or "yes", is false.
            get { return AppSetting("ISRewrite", "false").ToLower() == "true"; }
        }

        #endregion

        #region 网站设置

        /// <summary>
        /// 网站名称
        /// </summary>
        public string WebSiteName
        {
            get { return WebSetting.WebSiteName; }
        }

        /// <summary>
        /// 备案号
        /// </summary>
        public string WebRecord
        {
            get { return WebSetting.WebRecord; }
        }

        /// <summary>
        /// 网站是否开放（未勾选关闭网站）
        /// </summary>
        public bool IsOpenSite
        {
            // Any nonzero CloseWebSite value counts as closed.
            get { return WebSetting.CloseWebSite == 0; }
        }

        /// <summary>
        /// 关闭网站时显示的信息
        /// </summary>
        public string CloseWebSiteInfo
        {
            get { return WebSetting.CloseWebSiteInfo; }
        }

        /// <summary>
        /// 论坛地址
        /// </summary>
        public string BbsPath
        {
            get { return WebSetting.BbsPath; }
        }

        /// <summary>
        /// 论坛是否开启（未勾选关闭论坛）
        /// </summary>
        public bool IsOpenBBS
        {
            get { return WebSetting.CloseBBS == 0; }
        }

        /// <summary>
        /// 论坛(Discuz!NT)接口登记的应用，取自 ~/Forum.DNT/config/api.config；没有该文件时为空
        /// </summary>
        public List<ApplicationInfo> ConfigApplicationInfoCollection
        {
            get
            {
                List<ApplicationInfo> list = new List<ApplicationInfo>();
                // The file is located and parsed again on every read of this property; nothing is
                // kept between calls.
                string path = HttpContext.Current.Server.MapPath("~/Forum.DNT/config/api.config");
                if (!File.Exists(path)) return list;
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs or entities named in the file are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(path);
                // The "//" path matches ApplicationInfo elements at any depth, in document order.
                foreach (XmlNode node in doc.SelectNodes("//ApplicationInfo"))
                {
                    ApplicationInfo info = new ApplicationInfo();
                    info.AppName = NodeText(node, "AppName");
                    info.APIKey = NodeText(node, "APIKey");
                    info.Secret = NodeText(node, "Secret");
                    list.Add(info);
                }
                return list;
            }
        }

        /// <summary>
        /// Reads the inner text of one named child of an ApplicationInfo node.
        /// </summary>
        private static string NodeText(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            // A missing child element gives an empty string rather than null, so every entry has
            // all three fields set.
            return child == null ? string.Empty : child.InnerText;
        }

        /// <summary>
        /// 版权信息（appSettings "Copyright"）
        /// </summary>
        public string Copyright
        {
            get { return AppSetting("Copyright", string.Empty); }
        }

        /// <summary>
        /// 版本号（appSettings "Versions"）
        /// </summary>
        public string Versions
        {
            get { return AppSetting("Versions", string.Empty); }
        }

        #endregion

        #region 会员注册

        /// <summary>
        /// 是否允许新会员注册（appSettings "IsRegistered"，默认 true）
        /// </summary>
        public bool IsRegistered
        {
            // Registration stays on unless the setting holds some text other than "true" in any
            // case.
            get { return AppSetting("IsRegistered", "true").ToLower() == "true"; }
        }

        /// <summary>
        /// 新会员是否要经管理员审核（appSettings "AdminValidate"，默认 false）；审核前账户为冻结状态
        /// </summary>
        public bool AdminValidate
        {
            get { return AppSetting("AdminValidate", "false").ToLower() == "true"; }
        }

        /// <summary>
        /// 禁止注册或登录的账号，以逗号分隔，可用 * 通配（appSettings "ForbidUserId"）
        /// </summary>
        public string ForbidUserId
        {
            get { return AppSetting("ForbidUserId", string.Empty); }
        }

        /// <summary>
        /// 新会员的会员等级编号（appSettings "UserDefaultGroup"，默认 1）
        /// </summary>
        public string UserDefaultGroup
        {
            get { return AppSetting("UserDefaultGroup", "1"); }
        }

        #endregion

        #region 商城设置

        /// <summary>
        /// 订单号前缀
        /// </summary>
        public string OrdersText
        {
            // Callers get an empty string, never null, when no prefix is stored.
            get { return ShopSetting.OrdersText ?? string.Empty; }
        }

        /// <summary>
        /// 新的订单号：订单号前缀 + 时间和随机数
        /// </summary>
        public string OrderId
        {
            // Each read makes a fresh call to GetRandomNumber, so read this once per order and
            // reuse the result.
            get { return OrdersText + DEncryptHelper.GetRandomNumber(); }
        }

        /// <summary>
        /// 团购是否收取定金
        /// </summary>
        public bool AllowGroupBuyDeposit
        {
            // Only the value 1 turns this on; 0 or any other value leaves it off.
            get { return ShopSetting.AllowGroupbuyDeposit == 1; }
        }

        /// <summary>
        /// 商品图片是否加水印
        /// </summary>
        public bool IsWatermark
        {
            get { return ShopSetting.WaterMark == 1; }
        }

        /// <summary>
        /// 商品列表小图目录，相对上传目录（如 "/product/list/"）
        /// </summary>
        public string ListPicPath
        {
            get { return ShopSetting.ListPicPath; }
        }

        /// <summary>
        /// 商品中图目录，相对上传目录
        /// </summary>
        public string MidPicPath
        {
            get { return ShopSetting.MidPicPath; }
        }

        /// <summary>
        /// 商品颜色图目录，相对上传目录
        /// </summary>
        public string ColorPicPath
        {
            get { return ShopSetting.ColorPicPath; }
        }

        /// <summary>
        /// 商品原图目录，相对上传目录
        /// </summary>
        public string OriPicPath
        {
            get { return ShopSetting.OriPicPath; }
        }

        #endregion

        #region 缩略图及水印设置

        /// <summary>
        /// 缩略图宽度
        /// </summary>
        public int ThumbnailsWidth
        {
            // The table stores the size as text, and StringHelper.StringToInt turns it into a
            // number; the width, height and image-transparency properties below work the same way.
            get { return StringHelper.StringToInt(ThumbnailsSetting.ThumbnailsWidth); }
        }

        /// <summary>
        /// 缩略图高度
        /// </summary>
        public int ThumbnailsHeight
        {
            get { return StringHelper.StringToInt(ThumbnailsSetting.ThumbnailsHeight); }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int ImagesThumbnailsWidth
        {
            get { return StringHelper.StringToInt(ThumbnailsSetting.ImageWidth); }
        }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int ImagesThumbnailsHeight
        {
            get { return StringHelper.StringToInt(ThumbnailsSetting.ImageHeight); }
        }

        /// <summary>
        /// 水印类型（文字或图片）
        /// </summary>
        public string TextOrImagesWatermark
        {
            get { return ThumbnailsSetting.Type; }
        }

        /// <summary>
        /// 水印文字
        /// </summary>
        public string WatermarkText
        {
            get { return ThumbnailsSetting.Characters; }
        }

        /// <summary>
        /// 文字水印透明度
        /// </summary>
        public int TextWatermarkTransparent
        {
            // Returned as stored, with no conversion, unlike the other numeric thumbnail settings.
            get { return ThumbnailsSetting.CharTransparent; }
        }

        /// <summary>
        /// 水印图片路径
        /// </summary>
        public string WatermarkImage
        {
            get { return ThumbnailsSetting.WatermarkPicturePath; }
        }

        /// <summary>
        /// 图片水印透明度
        /// </summary>
        public int ImageWatermarkTransparent
        {
            get { return StringHelper.StringToInt(ThumbnailsSetting.ImgTransparent); }
        }

        /// <summary>
        /// 水印位置
        /// </summary>
        public string WatermarkPosition
        {
            get { return ThumbnailsSetting.WatermarkPosition; }
        }

        #endregion
    }
}
