/*
 * Holds one size property under category Cid, with a name, an integer state and a sort order.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 尺码属性
    /// </summary>
    public class ProSizeProperty
    {
        public int ID { get; set; }
        public int Cid { get; set; }
        public string Name { get; set; }
        public int State { get; set; }
        public int Sort { get; set; }
    }
}
