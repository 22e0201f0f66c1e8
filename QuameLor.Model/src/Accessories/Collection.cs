/*
 * Holds one member collection entry in get/set properties with no validation; unset ints are 0,
 * the string is null and CollectionDate is DateTime.MinValue.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 会员收藏
    /// </summary>
    public class Collection
    {
        public int CollectionId { get; set; }
        public int CollectionUid { get; set; }
        public string CollectionName { get; set; }
        public int CollectionType { get; set; }
        public DateTime CollectionDate { get; set; }
    }
}
