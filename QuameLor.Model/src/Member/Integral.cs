/*
 * Holds one points record, tied to an order only through the string OrderId.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 积分记录
    /// </summary>
    public class Integral
    {
        public string OrderId { get; set; }
        public int IntegralClass { get; set; }
        /// <summary>
        /// IntegralNum is a decimal, so fractional amounts are kept exactly in base ten rather than
        /// rounded as with double.
        /// </summary>
        public decimal IntegralNum { get; set; }
        public int IntegralStatus { get; set; }
        public string Origin { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// NoteDate is non-nullable and reads DateTime.MinValue if never set.
        /// </summary>
        public DateTime NoteDate { get; set; }
        public string NoteName { get; set; }
    }
}
