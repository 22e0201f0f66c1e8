/*
 * Holds one received site message together with its title, body and sender.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 站内信收件
    /// </summary>
    public class MailReceiver
    {
        public int ReceiverId { get; set; }
        public string Receiver { get; set; }
        public DateTime ReceiveTime { get; set; }
        /// <summary>
        /// Stat and IsRead are ints rather than bools, so they can hold values other than 0 and 1.
        /// </summary>
        public int Stat { get; set; }
        public int IsRead { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string Sender { get; set; }
    }
}
