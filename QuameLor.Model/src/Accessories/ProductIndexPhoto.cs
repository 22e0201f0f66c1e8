/*
 * Holds one home page product picture in unchecked get/set properties.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 首页产品图片
    /// </summary>
    public class ProductIndexPhoto
    {
        public int ID { get; set; }
        /// <summary>
        /// albumId is a plain int with no link enforced by this type.
        /// </summary>
        public int albumId { get; set; }
        public string picurl { get; set; }
        /// <summary>
        /// picurl and picurl2 are separate strings; neither is required, so both may be null.
        /// </summary>
        public string picurl2 { get; set; }
        public string linkurl { get; set; }
        public string name { get; set; }
        public int sort { get; set; }
        public int state { get; set; }
    }
}
