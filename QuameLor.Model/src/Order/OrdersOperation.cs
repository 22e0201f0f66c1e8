/*
 * Logs one action on an order: the order id string, who acted, the action type as text, the time,
 * and the client IP address.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单操作记录
    /// </summary>
    public class OrdersOperation
    {
        public string OrdersId { get; set; }
        public string OperationMerber { get; set; }
        public string OperationType { get; set; }
        public DateTime OperationTime { get; set; }
        public string OperationIP { get; set; }
    }
}
