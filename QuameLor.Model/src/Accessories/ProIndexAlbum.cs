/*
 * Holds one home page product album; sort and state start at 0 and the strings at null.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 首页产品相册
    /// </summary>
    public class ProIndexAlbum
    {
        public int ID { get; set; }
        public string albumname { get; set; }
        public string firstpic { get; set; }
        public int sort { get; set; }
        public int state { get; set; }
    }
}
