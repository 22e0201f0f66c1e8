/*
 * Holds one affiliate ad picture with a name, an ImgRarUrl path, an integer state, a creation time
 * and notes.
 */
using System;

namespace QuameLor.Model.ShopAalliance.Advertising
{
    /// <summary>
    /// 联盟广告图片
    /// </summary>
    public class Adpicture
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImgRarUrl { get; set; }
        public int State { get; set; }
        public DateTime CreateTime { get; set; }
        public string Notes { get; set; }
    }
}
