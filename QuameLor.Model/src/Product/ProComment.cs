/*
 * Holds one product review by a member, with scores, title, body, creation time, an index flag and
 * state.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品评论
    /// </summary>
    public class ProComment
    {
        public int ID { get; set; }
        public int pid { get; set; }
        public int uid { get; set; }
        public string userid { get; set; }
        /// <summary>
        /// compex, outward, cosy and aboutsize are separate integer scores. No range is enforced
        /// here, and no average is computed.
        /// </summary>
        public int compex { get; set; }
        public int outward { get; set; }
        public int cosy { get; set; }
        public int aboutsize { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public DateTime createdate { get; set; }
        public int isindex { get; set; }
        public int state { get; set; }
        /// <summary>页面附加数据</summary>
        public string CustomData { get; set; }
    }
}
