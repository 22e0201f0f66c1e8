/*
 * Holds one shopping cart line: the owner, product id, name and image, chosen style and yardage,
 * gifts and extra custom data.
 */
using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 购物车商品
    /// </summary>
    public class Cart
    {
        public int id { get; set; }
        public string userid { get; set; }
        public string productid { get; set; }
        public string proname { get; set; }
        public string proimageurl { get; set; }
        /// <summary>
        /// Price, quantity, total and datetime are all strings, so this class does no arithmetic,
        /// and nothing keeps sumprice equal to price times quantity.
        /// </summary>
        public string proprice { get; set; }
        public string quantity { get; set; }
        public string sumprice { get; set; }
        public string style { get; set; }
        public string yardage { get; set; }
        public string type { get; set; }
        public string giftsid { get; set; }
        public string ParvalueAndInte { get; set; }
        public string datetime { get; set; }
        public string CustomData { get; set; }
    }
}
