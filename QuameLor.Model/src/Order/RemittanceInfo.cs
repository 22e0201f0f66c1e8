/*
 * Records one remittance made for an order: the payer, the date and amount, a bank code, tickets
 * given, remarks, how it was reported, and who noted it and when.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单汇款记录
    /// </summary>
    public class RemittanceInfo
    {
        public string OrderId { get; set; }
        public string UserName { get; set; }
        public DateTime RemittanceDate { get; set; }
        public decimal RemittanceMoney { get; set; }
        /// <summary>
        /// RemintanceBank is an int code. PresentTicket is a decimal here but a string in
        /// PaymentMoney.
        /// </summary>
        public int RemintanceBank { get; set; }
        public decimal PresentTicket { get; set; }
        public string Remark { get; set; }
        public string InformMode { get; set; }
        public DateTime NoteDate { get; set; }
        public string NoteName { get; set; }
    }
}
