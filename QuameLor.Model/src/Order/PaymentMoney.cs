/*
 * Records one payment received for an order, with the payer name, the amount and its date, a
 * present ticket, remarks, and who noted it and when.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单收款记录
    /// </summary>
    public class PaymentMoney
    {
        public string OrderId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// GatheringMoney is nullable, so a record may exist without an amount.
        /// </summary>
        public decimal? GatheringMoney { get; set; }
        public DateTime GatheringDate { get; set; }
        public string PresentTicket { get; set; }
        public string Remark { get; set; }
        public DateTime NoteDate { get; set; }
        public string NoteName { get; set; }
    }
}
