/*
 * Holds one group-buy setting for a product: its time window, deposit, count, points given, tiered
 * counts and prices, and a description.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 团购(综合购买)设置
    /// </summary>
    public class Product_IntegratePurchas
    {
        public int ID { get; set; }
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public decimal Deposit { get; set; }
        public int Count { get; set; }
        public decimal DonateIntegral { get; set; }
        /// <summary>
        /// LadderCount and LadderPrice are separate strings, and nothing here parses them or keeps
        /// their entries paired.
        /// </summary>
        public string LadderCount { get; set; }
        public string LadderPrice { get; set; }
        public string Description { get; set; }
    }
}
