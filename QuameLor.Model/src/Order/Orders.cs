/*
 * Holds one order header: the buyer, order and payment types, three separate status codes, the
 * courier, price figures, invoice and seller ids, the full consignee contact block, rebate data
 * and timestamps. Money amounts are decimals. FactPrice and Invoice are nullable. All timestamps
 * are non-nullable. Order lines live in OrderProduct, and OrdersOperation records actions on the
 * order.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单
    /// </summary>
    public class Orders
    {
        public int Id { get; set; }
        public string OrderId { get; set; }
        public string UserId { get; set; }
        public int OrderType { get; set; }
        /// <summary>
        /// OrderStatus, PaymentStatus and OgisticsStatus are independent ints, and nothing here
        /// ties their values together.
        /// </summary>
        public int OrderStatus { get; set; }
        public int PaymentStatus { get; set; }
        public int OgisticsStatus { get; set; }
        public string PaymentType { get; set; }
        public string Courier { get; set; }
        /// <summary>商品总价(折扣前)</summary>
        public decimal TotalPrice { get; set; }
        /// <summary>运费</summary>
        public decimal Carriage { get; set; }
        /// <summary>成交价</summary>
        public decimal? FactPrice { get; set; }
        /// <summary>
        /// FanlPrice is a float, unlike the decimal amounts, so combining it with them needs an
        /// explicit cast.
        /// </summary>
        public float FanlPrice { get; set; }
        public decimal Payment { get; set; }
        /// <summary>
        /// ParvalueAndInte is an int here but a string in Cart and OrderProduct, so copying it
        /// between them needs conversion.
        /// </summary>
        public int ParvalueAndInte { get; set; }
        public string WhetherCouAndinte { get; set; }
        public int? Invoice { get; set; }
        public string BusinessmanID { get; set; }
        public string SaleUserID { get; set; }
        public string SaleUserType { get; set; }
        public string ConsigneeName { get; set; }
        public string ConsigneeRealName { get; set; }
        public string ConsigneeAddress { get; set; }
        public string ConsigneeProvince { get; set; }
        public string ConsigneeZip { get; set; }
        public string ConsigneePhone { get; set; }
        public string ConsigneeTel { get; set; }
        public string ConsigneeFax { get; set; }
        public string ConsigneeEmail { get; set; }
        public string Remark { get; set; }
        public string FromWhere { get; set; }
        public decimal RebateMoney { get; set; }
        public int RebateStatus { get; set; }
        /// <summary>
        /// RebateTime, OrderDate, ShopDate and SuccessTime cannot be null. A step never reached
        /// still holds a date, DateTime.MinValue if it was never assigned.
        /// </summary>
        public DateTime RebateTime { get; set; }
        public int EarningsTime { get; set; }
        public string ReceiverId { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime ShopDate { get; set; }
        public DateTime SuccessTime { get; set; }
        public string CustomData { get; set; }
    }
}
