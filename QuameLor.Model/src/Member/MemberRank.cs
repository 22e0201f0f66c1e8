/*
 * Holds one member rank: id, name, priority, a percentage discount, and two nullable upgrade
 * thresholds (cumulative spend and single purchase) that may be left unset.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员等级
    /// </summary>
    public class MemberRank
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Priority { get; set; }
        /// <summary>折扣(百分比)</summary>
        public decimal Discount { get; set; }
        /// <summary>累计消费升级金额</summary>
        public decimal? UpgradeMoney { get; set; }
        /// <summary>一次性消费升级金额</summary>
        public decimal? FastToBe { get; set; }
    }
}
