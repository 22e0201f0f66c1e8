/*
 * Holds one article channel: its name, shop and users, description, type, project fields, target,
 * template, SEO text, power, sort order, state and custom data.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 文章频道
    /// </summary>
    public class ArticleChannel
    {
        /// <summary>
        /// Id is a string here, not an int as in most of these models.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string Shop { get; set; }
        public string Users { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string ProjectName { get; set; }
        public string ProjectUtil { get; set; }
        public string Target { get; set; }
        public string Template { get; set; }
        public string MeteKey { get; set; }
        public string MeteDescription { get; set; }
        public string Power { get; set; }
        public int Sort { get; set; }
        public int State { get; set; }
        /// <summary>
        /// CustomData is a free string, and its layout is not defined here.
        /// </summary>
        public string CustomData { get; set; }
    }
}
