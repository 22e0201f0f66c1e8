/*
 * Holds one shop level: the name and price, ExpendDays, ProCount and ShopSpace as ints, content
 * and attribute text, and a sort order.
 */
using System;

namespace QuameLor.Model.Shop
{
    /// <summary>
    /// 店铺等级
    /// </summary>
    public class ShopLevel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public int ExpendDays { get; set; }
        public int ProCount { get; set; }
        public string Content { get; set; }
        public string Attribute { get; set; }
        public int ShopSpace { get; set; }
        public int Sort { get; set; }
    }
}
