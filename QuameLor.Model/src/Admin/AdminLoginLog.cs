/*
 * Holds one administrator login log record.
 */
using System;

namespace QuameLor.Model.Admin
{
    /// <summary>
    /// 管理员登录日志
    /// </summary>
    public class AdminLoginLog
    {
        public string AdminName { get; set; }
        /// <summary>
        /// PassWord is stored as a plain string with no hashing in this type.
        /// </summary>
        public string PassWord { get; set; }
        public string LoginIp { get; set; }
        public string HostComputerName { get; set; }
        public DateTime LoginInTime { get; set; }
        /// <summary>
        /// Only the logout time is nullable, so a record can lack it, while LoginInTime is never
        /// null.
        /// </summary>
        public DateTime? LoginOutTime { get; set; }
        public string OperateNote { get; set; }
    }
}
