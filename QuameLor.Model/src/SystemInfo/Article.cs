/*
 * Holds one article: its channel, titles, keywords, source and link, author, user and editor, hit
 * count, introduction, timestamps, four boolean flags, state and area.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 文章
    /// </summary>
    public class Article
    {
        public int Id { get; set; }
        /// <summary>
        /// Channel is a string, as is ArticleChannel.Id.
        /// </summary>
        public string Channel { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string KeyWord { get; set; }
        public string CopyFrom { get; set; }
        public string LinkUrl { get; set; }
        public string Author { get; set; }
        public string Users { get; set; }
        public string Editor { get; set; }
        public int Hits { get; set; }
        public string Introduction { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// IsTop, IsElite, IsPic and IsPageType are real booleans, unlike the int flags used
        /// elsewhere.
        /// </summary>
        public bool IsTop { get; set; }
        public bool IsElite { get; set; }
        public bool IsPic { get; set; }
        public bool IsPageType { get; set; }
        public int State { get; set; }
        public string Area { get; set; }
    }
}
