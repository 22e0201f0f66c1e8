/*
 * Holds one navigation entry, NID, that points to category CID by string, with a display name and
 * a sort order.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品分类导航
    /// </summary>
    public class ProductClassNav
    {
        public int NID { get; set; }
        public string CID { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
    }
}
