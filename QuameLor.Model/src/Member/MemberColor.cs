/*
 * Holds one colour choice offered to members, with its name, colour string, sort order and state.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员喜好颜色
    /// </summary>
    public class MemberColor
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public int Sort { get; set; }
        public int State { get; set; }
    }
}
