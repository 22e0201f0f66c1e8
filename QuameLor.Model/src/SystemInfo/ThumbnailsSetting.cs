/*
 * Stores thumbnail, image and watermark settings as plain properties. Sizes, type, picture path,
 * text, image transparency and position are strings, while CharTransparent alone is an int, and
 * values are kept exactly as set.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 缩略图及水印设置
    /// </summary>
    public class ThumbnailsSetting
    {
        public int Id { get; set; }
        public string ThumbnailsWidth { get; set; }
        public string ThumbnailsHeight { get; set; }
        public string ImageWidth { get; set; }
        public string ImageHeight { get; set; }
        public string Type { get; set; }
        public string WatermarkPicturePath { get; set; }
        public string Characters { get; set; }
        public string ImgTransparent { get; set; }
        public int CharTransparent { get; set; }
        public string WatermarkPosition { get; set; }
    }
}
