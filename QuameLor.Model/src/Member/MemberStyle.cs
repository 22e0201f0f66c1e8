/*
 * Carries one member style preference with an id, display name, sort position and an integer state
 * flag.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员喜好风格
    /// </summary>
    public class MemberStyle
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public int State { get; set; }
    }
}
