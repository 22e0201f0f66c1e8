/*
 * Holds one online sign-up for a group buy: SID and UID ids, the applicant's name, QQ, sex, phone,
 * address and message, a deposit, the creation time, and state.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 团购在线报名
    /// </summary>
    public class GroupBuy_OnlineSignUpInfo
    {
        public int ID { get; set; }
        public int SID { get; set; }
        public int UID { get; set; }
        public string Name { get; set; }
        public string QQ { get; set; }
        public decimal Deposit { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Count is a string while SignUpCount is an int. Both are stored as given, and no value is
        /// derived from the other.
        /// </summary>
        public string Count { get; set; }
        public int State { get; set; }
        public int SignUpCount { get; set; }
        public int Sex { get; set; }
        public string Tel { get; set; }
        public string Address { get; set; }
        public string Content { get; set; }
    }
}
