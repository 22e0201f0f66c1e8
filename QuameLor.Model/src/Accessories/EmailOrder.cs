/*
 * Holds one email subscription entry; properties have no checks, so email may be null and state is
 * 0 until set.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 邮件订阅
    /// </summary>
    public class EmailOrder
    {
        public int id { get; set; }
        public string email { get; set; }
        public int state { get; set; }
        public DateTime createdate { get; set; }
    }
}
