/*
 * Holds one affiliate earnings report row: order counts, commission, percentage, tax, rate, the
 * previous month's money, final commission, state, handler names, order ids and notes.
 */
using System;

namespace QuameLor.Model.ShopAalliance.Rebate
{
    /// <summary>
    /// 联盟收益报表
    /// </summary>
    public class Earnings
    {
        public int Id { get; set; }
        public DateTime ETime { get; set; }
        public string MemberName { get; set; }
        public int UnOredrsCount { get; set; }
        public int UsOredrsCount { get; set; }
        public decimal UsCommissionMoeney { get; set; }
        /// <summary>
        /// EarningsPercentage and Rate are ints while the money fields are decimals. Nothing here
        /// computes RateMoney, TaxMoney or CommissionMoney from them.
        /// </summary>
        public int EarningsPercentage { get; set; }
        public decimal TaxMoney { get; set; }
        public int Rate { get; set; }
        public decimal RateMoney { get; set; }
        public decimal UpMonthMoney { get; set; }
        public decimal CommissionMoney { get; set; }
        public int EState { get; set; }
        public string TreatmentName { get; set; }
        public string AuditName { get; set; }
        public string RebateName { get; set; }
        /// <summary>
        /// OrderIds is one string, not a list.
        /// </summary>
        public string OrderIds { get; set; }
        public string Notes { get; set; }
    }
}
