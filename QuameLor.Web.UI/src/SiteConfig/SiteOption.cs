using System;
using System.Web;

namespace QuameLor.Web.UI.SiteConfig
{
    /// <summary>
    /// 站点安装选项
    /// </summary>
    public static class SiteOption
    {
        /// <summary>
        /// 站点安装的虚拟目录，以 "/" 结尾（装在站点根目录时为 "/"）
        /// </summary>
        public static string Install_Dir
        {
            // Trailing slashes are cut and one is added back: "/shop" gives "/shop/", "/" gives
            // "/", and null gives "/".
            get { return (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/') + "/"; }
        }
    }
}
