/*
 * Holds one unit of measure for products, with an id, a name and a sort position.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品单位
    /// </summary>
    public class ProductUnit
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
    }
}
