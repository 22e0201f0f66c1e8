/*
 * Holds one product category with its parent id, name and path, plus a current price, an original
 * price and points.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品分类
    /// </summary>
    public class Productclass
    {
        public int ID { get; set; }
        /// <summary>
        /// Fatherid and Parentpath are stored separately, so nothing here keeps them consistent.
        /// </summary>
        public int Fatherid { get; set; }
        public string Name { get; set; }
        public string Parentpath { get; set; }
        /// <summary>分类现价</summary>
        public decimal nowPrice { get; set; }
        /// <summary>分类原价</summary>
        public decimal OrPrice { get; set; }
        /// <summary>分类积分</summary>
        public decimal points { get; set; }
    }
}
