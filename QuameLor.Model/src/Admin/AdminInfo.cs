/*
 * Holds the identity of a logged-in administrator as id, name and power type.
 */
using System;

namespace QuameLor.Model.Admin
{
    /// <summary>
    /// 已登录管理员
    /// </summary>
    [Serializable]
    public class AdminInfo
    {
        public int AdminId { get; set; }
        public string AdminName { get; set; }
        public string AdminPowerType { get; set; }
    }
}
