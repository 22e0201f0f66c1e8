/*
 * Holds one product line of an order: the product id, name, image and class, price and quantity,
 * colour, yardage and other options, and when it was added.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 订单商品
    /// </summary>
    public class OrderProduct
    {
        /// <summary>
        /// OrderId here is an int, whereas Orders holds a string OrderId and a separate int Id.
        /// </summary>
        public int OrderId { get; set; }
        public int ProId { get; set; }
        public string ProName { get; set; }
        public string ProImg { get; set; }
        public string ProClass { get; set; }
        public decimal ProPrice { get; set; }
        /// <summary>
        /// ProNum is a decimal rather than an int, so the type itself allows fractional quantities.
        /// </summary>
        public decimal ProNum { get; set; }
        public string ProColor { get; set; }
        public string ProYardage { get; set; }
        public string ProOtherPara { get; set; }
        public string ParvalueAndInte { get; set; }
        public string Type { get; set; }
        public DateTime AddTime { get; set; }
    }
}
