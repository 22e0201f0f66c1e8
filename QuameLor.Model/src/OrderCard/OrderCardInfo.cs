/*
 * Links an order card id to a product id and carries no other data.
 */
using System;

namespace QuameLor.Model.OrderCard
{
    /// <summary>
    /// 订单卡
    /// </summary>
    public class OrderCardInfo
    {
        public int ID { get; set; }
        public int ProductID { get; set; }
    }
}
