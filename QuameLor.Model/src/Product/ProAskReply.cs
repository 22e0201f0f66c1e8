/*
 * Holds one reply to a product question. askId points to the question and sits beside the
 * replier's numeric and string ids, a title, a body, a creation time and state.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品咨询回复
    /// </summary>
    public class ProAskReply
    {
        public int ID { get; set; }
        public int askId { get; set; }
        public int uId { get; set; }
        public string userId { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime CreateDate { get; set; }
        public int State { get; set; }
    }
}
