/*
 * Carries one member complaint or suggestion, linking a member id and an admin id to a title, a
 * body, a send time, and integer read and state flags.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员留言(投诉/建议)
    /// </summary>
    public class Message
    {
        public int UID { get; set; }
        public string UserId { get; set; }
        public string AdminId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
        public int IsRead { get; set; }
        public int State { get; set; }
    }
}
