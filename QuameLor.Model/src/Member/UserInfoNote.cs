/*
 * Records one entry in a member's ticket ledger: the member, the ticket amount, the cause, a
 * private note, when and by whom it was noted, and integer codes for its type.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员点卷收支记录
    /// </summary>
    public class UserInfoNote
    {
        public int UserID { get; set; }
        public string Username { get; set; }
        public decimal TicketCount { get; set; }
        public string Causation { get; set; }
        public string BosomNote { get; set; }
        public DateTime NoteDate { get; set; }
        public string NoteName { get; set; }
        public int NoteType { get; set; }
        /// <summary>
        /// BuckleOrAdd is a bare int, and no values for it are defined in this class.
        /// </summary>
        public int BuckleOrAdd { get; set; }
    }
}
