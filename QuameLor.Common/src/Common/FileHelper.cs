/*
 * Wraps directory and file operations on physical paths. The create, delete, rename and write
 * members return false instead of throwing, while ReadFileContent lets exceptions through.
 * listFiles walks a directory tree recursively and appends one dTree script line for each folder
 * and each .htm or .html file into the shared fileTree builder, numbering nodes from the instance
 * counter nodeId. Set rootUrl before calling listFiles, because file links are built relative to
 * it. The counter and builder live on the instance, so repeated calls keep numbering and appending
 * rather than starting over.
 */
using System;
using System.IO;
using System.Text;

namespace QuameLor.Common.Common
{
    /// <summary>
    /// 文件与目录操作（参数均为物理路径）。
    /// System.IO.File 写全名：调用方引用的 QuameLor.Common.File 命名空间会遮蔽 File
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Collects script across every listFiles call on this instance; nothing here clears it.
        /// </summary>
        private StringBuilder _fileTree = new StringBuilder();
        /// <summary>
        /// Last node number handed out; the first folder or file gets 1, so 0 stays free as the
        /// root parent id.
        /// </summary>
        private int nodeId = 0;

        /// <summary>
        /// listFiles 的根目录（物理路径）
        /// </summary>
        public string rootUrl { get; set; }

        /// <summary>
        /// listFiles 生成的 dTree 节点脚本：目录为 d.add(编号,父编号,'名称');
        /// 文件另带链接 javascript:SetFile('相对 rootUrl 的路径')
        /// </summary>
        public StringBuilder fileTree
        {
            get { return _fileTree; }
        }

        #region 目录

        /// <summary>
        /// 创建目录，目录已存在或失败时返回 false
        /// </summary>
        public bool CreateDirectory(string path)
        {
            try
            {
                // An existing directory counts as failure, so true means this call created it.
                if (Directory.Exists(path)) return false;
                Directory.CreateDirectory(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除目录及其内容
        /// </summary>
        public bool DeleteDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path)) return false;
                // Passing true removes contained files and subdirectories as well.
                Directory.Delete(path, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 把目录下的子目录和模板文件（.htm/.html）逐层加到 fileTree
        /// </summary>
        /// <param name="path">目录（物理路径）</param>
        /// <param name="parentId">父节点编号，根为 0</param>
        public void listFiles(string path, int parentId)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists) return;
            foreach (DirectoryInfo sub in dir.GetDirectories())
            {
                nodeId++;
                // The id is copied to a local before recursing, because the recursive call
                // advances nodeId and the children must point at this folder's id, not the
                // counter's later value.
                int id = nodeId;
                // Each folder and its contents come before the current directory's files; e.g.
                // root with sub "a" holding x.htm, plus y.htm at root, gives d.add(1,0,'a'), then
                // 2 under 1 for x.htm, then 3 under 0 for y.htm.
                _fileTree.AppendLine("d.add(" + id + "," + parentId + ",'" + JsString(sub.Name) + "');");
                listFiles(sub.FullName, id);
            }
            // The normalised root ends in exactly one separator, so the Substring below strips it
            // and leaves a relative path with no leading separator.
            string root = Path.GetFullPath(rootUrl).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The pattern "*.htm*" matches both .htm and .html.
            foreach (FileInfo file in dir.GetFiles("*.htm*"))
            {
                nodeId++;
                // E.g. root C:\site and file C:\site\tpl\a.htm give "tpl/a.htm".
                string relative = file.FullName.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
                // The relative path is escaped for the inner quotes here, and the whole url is
                // escaped again when placed inside the outer d.add literal.
                string url = "javascript:SetFile('" + JsString(relative) + "')";
                _fileTree.AppendLine("d.add(" + nodeId + "," + parentId + ",'" + JsString(file.Name) + "','" + JsString(url) + "');");
            }
        }

        #endregion

        #region 文件

        /// <summary>
        /// 删除文件
        /// </summary>
        public bool DeleteFile(string path)
        {
            try
            {
                if (!System.IO.File.Exists(path)) return false;
                System.IO.File.Delete(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 改名
        /// </summary>
        /// <param name="path">所在目录</param>
        /// <param name="oldName">原名称</param>
        /// <param name="newName">新名称</param>
        /// <param name="type">0 为目录，1 为文件</param>
        public bool ReNameFile(string path, string oldName, string newName, int type)
        {
            string source = Path.Combine(path, oldName);
            string target = Path.Combine(path, newName);
            try
            {
                if (type == 0)
                {
                    // Fails when the source is missing or the new name is already taken, so
                    // nothing is overwritten; the file branch below checks the same way.
                    if (!Directory.Exists(source) || Directory.Exists(target)) return false;
                    Directory.Move(source, target);
                }
                else
                {
                    if (!System.IO.File.Exists(source) || System.IO.File.Exists(target)) return false;
                    System.IO.File.Move(source, target);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 读取文件内容
        /// </summary>
        public string ReadFileContent(string path, Encoding encoding)
        {
            // Missing files and access errors propagate to the caller, unlike the other members.
            return System.IO.File.ReadAllText(path, encoding);
        }

        /// <summary>
        /// 以 UTF-8 写入文件内容
        /// </summary>
        /// <param name="path">文件</param>
        /// <param name="content">内容</param>
        /// <param name="isCover">文件已存在时是否覆盖</param>
        public bool WriteFileContent(string path, string content, bool isCover)
        {
            try
            {
                // With isCover false an existing file is left untouched.
                if (!isCover && System.IO.File.Exists(path)) return false;
                // UTF8Encoding(false) writes no byte order mark.
                System.IO.File.WriteAllText(path, content, new UTF8Encoding(false));
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
        /// are not doubled again; e.g. O'a\b becomes O\'a\\b.
        /// </summary>
        private static string JsString(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
