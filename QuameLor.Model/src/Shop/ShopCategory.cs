/*
 * Holds one shop category with its parent id, path, sort position, in-use flag and date added.
 */
using System;

namespace QuameLor.Model.Shop
{
    /// <summary>
    /// 店铺分类
    /// </summary>
    public class ShopCategory
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Pid and Path are stored separately, and neither is derived from the other here.
        /// </summary>
        public int Pid { get; set; }
        public string Path { get; set; }
        public int Sort { get; set; }
        public int IsUse { get; set; }
        public DateTime AddDate { get; set; }
    }
}
