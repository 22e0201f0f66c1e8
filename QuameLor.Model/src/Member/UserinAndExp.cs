/*
 * Records one member fund movement: the amount and its date, coupons given, the remittance mode
 * and bank, remarks, and who noted it and when, plus income/expense and state codes.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员资金收支记录
    /// </summary>
    public class UserinAndExp
    {
        public int UID { get; set; }
        public string UserId { get; set; }
        public decimal AdsumMoney { get; set; }
        /// <summary>
        /// AdsumMoneyDate and NoteDate are non-nullable DateTime values, so an unset date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime AdsumMoneyDate { get; set; }
        public decimal PresentCoupons { get; set; }
        public int RemitMode { get; set; }
        public string RemitBank { get; set; }
        public string Remark { get; set; }
        public string FormMode { get; set; }
        public string BosomNote { get; set; }
        public DateTime NoteDate { get; set; }
        public string NoteName { get; set; }
        public int InComeandExpState { get; set; }
        public int State { get; set; }
    }
}
