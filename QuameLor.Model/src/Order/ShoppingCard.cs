/*
 * Holds one shopping-cart row. ProId and Quantity are strings, matching the VarChar parameters
 * that the data layer's Add and Update bind them to.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 购物卡
    /// </summary>
    public class ShoppingCard
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        public string ProId { get; set; }
        public string Quantity { get; set; }
        public string Payment { get; set; }
        public string PaymentZip { get; set; }
        public string OtherParas { get; set; }
        public string Remark { get; set; }
        public DateTime ShoppingDate { get; set; }
    }
}
