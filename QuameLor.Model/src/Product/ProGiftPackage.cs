/*
 * Describes one gift package with prices, type, state, sort order and notes.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 赠品包
    /// </summary>
    public class ProGiftPackage
    {
        public int id { get; set; }
        public string GiftName { get; set; }
        /// <summary>
        /// Groupid is a string, although ProGiftGroup.id is an int.
        /// </summary>
        public string Groupid { get; set; }
        public decimal GiftPrice { get; set; }
        public decimal Price { get; set; }
        public int Type { get; set; }
        public int State { get; set; }
        public int Sort { get; set; }
        public string Notes { get; set; }
    }
}
