/*
 * Draws a check code as a small GIF and writes the bytes as the whole body of the current HTTP
 * response, so HttpContext.Current must exist. The picture is built on white from six random
 * silver noise lines, then each character in dark blue at a fixed 14-pixel step with a random
 * vertical offset, and finally a border.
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
    /// 图片输出
    /// </summary>
    public class ImagesHelper
    {
        /// <summary>
        /// 把验证码画成 GIF 图片输出到当前响应
        /// </summary>
        public void CreateCheckImage(string checkCode)
        {
            // Seeding from a new Guid's hash gives different sequences for instances created in
            // quick succession.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            // Width grows 14 pixels per character plus 10 of margin; e.g. 4 characters give a 66
            // by 24 image.
            using (Bitmap image = new Bitmap(checkCode.Length * 14 + 10, 24))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream ms = new MemoryStream())
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                //干扰线
                for (int i = 0; i < 6; i++)
                {
                    g.DrawLine(Pens.Silver, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
                }
                for (int i = 0; i < checkCode.Length; i++)
                {
                    // The vertical offset is 1 to 5 pixels, because the upper bound of Next is
                    // exclusive.
                    g.DrawString(checkCode[i].ToString(), font, Brushes.DarkBlue, 5 + i * 14, random.Next(1, 6));
                }
                g.DrawRectangle(Pens.Silver, 0, 0, image.Width - 1, image.Height - 1);
                image.Save(ms, ImageFormat.Gif);

                HttpResponse response = HttpContext.Current.Response;
                // Clears any output already buffered, so the body holds only the image.
                response.ClearContent();
                response.ContentType = "image/gif";
                response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
