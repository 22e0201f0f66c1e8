/*
 * Defines one extra product field for category CID: the field name Filed, its Datavalue text, and
 * integer type, required, sort and state values.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品属性
    /// </summary>
    public class productproperty
    {
        public int ID { get; set; }
        public string CID { get; set; }
        public string Filed { get; set; }
        public string Datavalue { get; set; }
        public int Type { get; set; }
        public int IsRequire { get; set; }
        public int Sort { get; set; }
        public int State { get; set; }
    }
}
