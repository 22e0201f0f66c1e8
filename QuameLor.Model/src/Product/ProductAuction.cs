/*
 * Describes one auction of a product: its name, time window, starting price, bid increment,
 * deposit, description, and publisher id and type.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品竞拍
    /// </summary>
    public class ProductAuction
    {
        public int ID { get; set; }
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string AuctionName { get; set; }
        /// <summary>
        /// StartTime and EndTime are plain values, and nothing here checks that the end comes after
        /// the start.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>起拍价</summary>
        public decimal Price { get; set; }
        /// <summary>加价幅度</summary>
        public decimal PriceRange { get; set; }
        public decimal Deposit { get; set; }
        public string Description { get; set; }
        public int PutoutID { get; set; }
        public int PutoutTypeID { get; set; }
    }
}
