/*
 * Describes one product brand by a string category CID, name, description, attribute text, images,
 * an integer recommend flag and a sort order.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品品牌
    /// </summary>
    public class ProductBrand
    {
        public int ID { get; set; }
        public string CID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Attirbute { get; set; }
        public string Images { get; set; }
        public int Isrecommend { get; set; }
        public int Sort { get; set; }
    }
}
