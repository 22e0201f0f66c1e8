/*
 * Holds one member account: credentials, balances, and registration and login history, all in
 * get/set properties with no validation or invariants between them.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员账户
    /// </summary>
    public class MemberAccount
    {
        public int UID { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// PassWord and Answer are plain strings; this type does no hashing or checks.
        /// </summary>
        public string PassWord { get; set; }
        public string Email { get; set; }
        public int UserType { get; set; }
        public int UserGroup { get; set; }
        public int State { get; set; }
        public string Signed { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        /// <summary>
        /// Capital, Coupons and Points are decimals, keeping exact base-ten amounts.
        /// </summary>
        public decimal Capital { get; set; }
        public decimal Coupons { get; set; }
        public decimal Points { get; set; }
        /// <summary>
        /// The DateTime properties are non-nullable, so unset ones read as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime PeriodOfValidity { get; set; }
        public DateTime RegisterDate { get; set; }
        public string RegisterIP { get; set; }
        public DateTime LastLoginDate { get; set; }
        public string LastLoginIP { get; set; }
        /// <summary>
        /// LoginTimes is an int and is not updated by this type; whatever sets it must keep it in
        /// step with LastLoginDate.
        /// </summary>
        public int LoginTimes { get; set; }
        public string FromWhere { get; set; }
    }
}
