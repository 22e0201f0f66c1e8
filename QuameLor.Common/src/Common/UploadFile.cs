/*
 * Validates one posted file and saves it under a site-relative folder. Upload takes the file from
 * a FileUpload control and HTMLUpLoad from an HttpPostedFile, and both feed Save. Save resets
 * HaveLoad, FilePath and Message on every call, then checks extension and size, picks a name and
 * writes the file. Callers set the limit and path properties first, then read FilePath on success
 * or Message on failure. A true result with HaveLoad false means no file was chosen.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace QuameLor.Common.Common
{
    /// <summary>
    /// 上传文件，保存到站点下的 SavePath 目录
    /// </summary>
    public class UploadFile
    {
        private bool _haveLoad = false;
        private string _filePath = string.Empty;
        private string _message = string.Empty;

        #region 属性

        /// <summary>
        /// 允许的扩展名，如 ".gif,.jpg"
        /// </summary>
        public string ExtensionLim { get; set; }

        /// <summary>
        /// 允许的最大文件大小（KB）
        /// </summary>
        public int FileLengthLim { get; set; }

        /// <summary>
        /// 保存目录，相对站点根目录，如 "uploadfiles/brand"
        /// </summary>
        public string SavePath { get; set; }

        /// <summary>
        /// 保存的文件名，FileSaveMethod 为空字符串时使用
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件命名方式：空字符串表示用 FileName，未设置时按时间生成文件名
        /// </summary>
        public string FileSaveMethod { get; set; }

        /// <summary>
        /// 上传控件（Upload 使用）
        /// </summary>
        public FileUpload PostedFile { get; set; }

        /// <summary>
        /// 上传的文件（HTMLUpLoad 使用）
        /// </summary>
        public HttpPostedFile MyFile { get; set; }

        /// <summary>
        /// 是否保存了文件（未选择文件时为 false）
        /// </summary>
        public bool HaveLoad
        {
            get { return _haveLoad; }
        }

        /// <summary>
        /// 保存后的路径：SavePath/文件名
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
        /// 保存 PostedFile 控件上传的文件。未选择文件时返回 true，HaveLoad 为 false
        /// </summary>
        public bool Upload()
        {
            // A missing control, or one without a file, becomes null, which Save treats as nothing
            // chosen.
            return Save(PostedFile == null || !PostedFile.HasFile ? null : PostedFile.PostedFile);
        }

        /// <summary>
        /// 保存 MyFile。未选择文件时返回 true，HaveLoad 为 false
        /// </summary>
        public bool HTMLUpLoad()
        {
            return Save(MyFile);
        }

        private bool Save(HttpPostedFile file)
        {
            // Reset first so results from an earlier call never carry into this one.
            _haveLoad = false;
            _filePath = string.Empty;
            _message = string.Empty;
            if (file == null || file.ContentLength == 0 || string.IsNullOrEmpty(file.FileName))
            {
                return true;
            }

            string extension = Path.GetExtension(file.FileName).ToLower();
            // Wrapping the list and the extension in commas makes each entry match exactly: with
            // ".gif,.jpg", ".jp" is not found in ",.gif,.jpg,". Both sides are lowered, so case is
            // ignored; an empty list allows every extension.
            if (!string.IsNullOrEmpty(ExtensionLim) && ("," + ExtensionLim.ToLower() + ",").IndexOf("," + extension + ",") < 0)
            {
                _message = "只能上传 " + ExtensionLim + " 格式的文件！";
                return false;
            }
            // The limit is in KB and 0 or less disables it; e.g. 200 allows up to 204800 bytes.
            if (FileLengthLim > 0 && file.ContentLength > FileLengthLim * 1024)
            {
                _message = "文件不能大于 " + FileLengthLim + " KB！";
                return false;
            }

            // FileName is used only when FileSaveMethod is exactly the empty string and FileName
            // is set; otherwise, including when FileSaveMethod is null, the name is a millisecond
            // timestamp plus three random digits plus the original extension.
            string name = FileSaveMethod == string.Empty && !string.IsNullOrEmpty(FileName)
                ? FileName
                : DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random(Guid.NewGuid().GetHashCode()).Next(100, 1000) + extension;
            string savePath = SavePath.TrimEnd('/');
            try
            {
                // Slashes are trimmed on both ends, so "/uploadfiles/brand/" maps to
                // ~/uploadfiles/brand.
                string directory = HttpContext.Current.Server.MapPath("~/" + savePath.TrimStart('/'));
                // Does nothing when the folder already exists.
                Directory.CreateDirectory(directory);
                file.SaveAs(Path.Combine(directory, name));
            }
            catch (Exception ex)
            {
                _message = "文件保存失败：" + ex.Message;
                return false;
            }
            _haveLoad = true;
            // FilePath stays site-relative with forward slashes, e.g. uploadfiles/brand followed
            // by a slash and the generated name.
            _filePath = savePath + "/" + name;
            return true;
        }
    }
}
