/*
 * Holds one administrator account in unchecked get/set properties.
 */
using System;

namespace QuameLor.Model.Admin
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class Administrators
    {
        public int AdminId { get; set; }
        public string Name { get; set; }
        public string PassWord { get; set; }
        /// <summary>
        /// Power and State are plain ints with no range check.
        /// </summary>
        public int Power { get; set; }
        public int State { get; set; }
        public DateTime ManageBeginTime { get; set; }
        /// <summary>
        /// Both times are non-nullable and default to DateTime.MinValue; the type does not check
        /// that the end time follows the begin time.
        /// </summary>
        public DateTime ManageEndTime { get; set; }
    }
}
