/*
 * Describes one gift group by name, a Groupcid string, an integer state and a sort position.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 赠品组
    /// </summary>
    public class ProGiftGroup
    {
        public int id { get; set; }
        public string GroupName { get; set; }
        public string Groupcid { get; set; }
        public int State { get; set; }
        public int Sort { get; set; }
    }
}
