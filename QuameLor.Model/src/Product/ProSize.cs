/*
 * Holds one size option under category Cid, with a name, an integer state and a sort position.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品尺码
    /// </summary>
    public class ProSize
    {
        public int ID { get; set; }
        public int Cid { get; set; }
        public string Name { get; set; }
        public int State { get; set; }
        public int Sort { get; set; }
        /// <summary>页面附加数据</summary>
        public string CustomData { get; set; }
    }
}
