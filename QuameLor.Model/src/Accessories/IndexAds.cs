/*
 * Holds one home page advert; properties are unchecked, with ints starting at 0 and strings at
 * null.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 首页广告
    /// </summary>
    public class IndexAds
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string picUrl { get; set; }
        public string linkUrl { get; set; }
        /// <summary>
        /// Sort and State are plain ints with no range limits, so any int value is accepted.
        /// </summary>
        public int Sort { get; set; }
        public int State { get; set; }
    }
}
