/*
 * Holds a single prepaid payout amount.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单预付款记录
    /// </summary>
    public class PrepayMoney
    {
        public decimal PayoutMoney { get; set; }
    }
}
