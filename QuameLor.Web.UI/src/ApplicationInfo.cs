using System;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 论坛(Discuz!NT)接口中登记的一个应用（~/Forum.DNT/config/api.config 的 ApplicationInfo 节点）
    /// </summary>
    public class ApplicationInfo
    {
        /// <summary>
        /// 应用名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 接口密钥
        /// </summary>
        public string APIKey { get; set; }

        /// <summary>
        /// 签名用的密钥
        /// </summary>
        public string Secret { get; set; }
    }
}
