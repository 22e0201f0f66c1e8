/*
 * Makes a JPEG thumbnail from an image already stored under the site, scaled to fit within
 * ThumbnailImageWidth by ThumbnailImageHeight with its aspect ratio kept and never enlarged.
 * Callers set the source path, target folder and limits, call ToThumbnailImage, then read FilePath
 * on success or Message on failure. Both results are reset at the start of each call. Paths are
 * mapped through HttpContext.Current, so a request context is required.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace QuameLor.Common.Common
{
    /// <summary>
    /// 上传图片的处理：生成缩略图
    /// </summary>
    public class UploadProcesedImages
    {
        private string _filePath = string.Empty;
        private string _message = string.Empty;

        #region 属性

        /// <summary>
        /// 原图路径，相对站点根目录（UploadFile.FilePath）
        /// </summary>
        public string SourceImagePath { get; set; }

        /// <summary>
        /// 缩略图保存目录，相对站点根目录
        /// </summary>
        public string ThumbnailImagePath { get; set; }

        /// <summary>
        /// 缩略图最大宽度
        /// </summary>
        public int ThumbnailImageWidth { get; set; }

        /// <summary>
        /// 缩略图最大高度
        /// </summary>
        public int ThumbnailImageHeight { get; set; }

        /// <summary>
        /// 水印图片保存目录
        /// </summary>
        public string SaveWaterMarkImagePath { get; set; }

        /// <summary>
        /// 生成的缩略图路径：ThumbnailImagePath/文件名
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// 失败的原因
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        #endregion

        /// <summary>
        /// 按比例缩小原图（不放大），使其不超过 ThumbnailImageWidth × ThumbnailImageHeight，存为 JPEG
        /// </summary>
        public bool ToThumbnailImage()
        {
            _filePath = string.Empty;
            _message = string.Empty;
            // Checked before any disk work, so a zero limit can never yield a zero scale.
            if (ThumbnailImageWidth <= 0 || ThumbnailImageHeight <= 0)
            {
                _message = "缩略图的宽度和高度必须大于 0！";
                return false;
            }
            string savePath = ThumbnailImagePath.TrimEnd('/');
            // Generated name: millisecond timestamp, three random digits from 100 to 999, then
            // .jpg.
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random(Guid.NewGuid().GetHashCode()).Next(100, 1000) + ".jpg";
            try
            {
                HttpServerUtility server = HttpContext.Current.Server;
                string directory = server.MapPath("~/" + savePath.TrimStart('/'));
                Directory.CreateDirectory(directory);
                // Disposing the source at the end of the using block releases the file that
                // Image.FromFile keeps open.
                using (Image source = Image.FromFile(server.MapPath("~/" + SourceImagePath.TrimStart('/'))))
                {
                    // The smaller ratio keeps both sides within bounds, and the cap at 1.0
                    // prevents enlarging; e.g. 800 by 600 into 200 by 200 gives ratios 0.25 and
                    // 0.333, scale 0.25, thumbnail 200 by 150.
                    double scale = Math.Min(1.0, Math.Min((double)ThumbnailImageWidth / source.Width, (double)ThumbnailImageHeight / source.Height));
                    // Truncation can reach 0 for very thin images, so each side is kept at least 1
                    // pixel.
                    int width = Math.Max(1, (int)(source.Width * scale));
                    int height = Math.Max(1, (int)(source.Height * scale));
                    using (Bitmap thumbnail = new Bitmap(width, height))
                    using (Graphics g = Graphics.FromImage(thumbnail))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        // The white fill shows through transparent parts of the source, because
                        // JPEG has no alpha.
                        g.Clear(Color.White);
                        g.DrawImage(source, 0, 0, width, height);
                        thumbnail.Save(Path.Combine(directory, name), ImageFormat.Jpeg);
                    }
                }
            }
            catch (Exception ex)
            {
                _message = "缩略图生成失败：" + ex.Message;
                return false;
            }
            _filePath = savePath + "/" + name;
            return true;
        }
    }
}
