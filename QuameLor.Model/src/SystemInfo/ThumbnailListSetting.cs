/*
 * Stores list thumbnail height and width as strings beside an int ID, without any validation.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 列表小图设置
    /// </summary>
    public class ThumbnailListSetting
    {
        public int ID { get; set; }
        public string ImgHeight { get; set; }
        public string ImgWidth { get; set; }
    }
}
