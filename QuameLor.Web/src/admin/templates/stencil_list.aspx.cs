/*
 * Browses and manages files under the site's templates folder. A posted Option runs one action:
 * delete a folder, delete a file, rename a folder or rename a file. The action writes "ok" or a
 * failure text, and the response then ends. Otherwise the page may first create a folder named in
 * the query string, then list the folder given by name, which defaults to "templates". Every
 * action maps its path through MapTemplatePath and gives up when that returns null, so folder
 * creation, deletion and renaming act only under the templates root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.Common;
using QuameLor.Web.UI;
using QuameLor.Common.WebPage;
using QuameLor.BLL;
using System.IO;

namespace QuameLor.Web.admin.templates
{
    public partial class stencil_list : System.Web.UI.Page
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Action posts are read only when the request is not a postback. The page's own form
            // postbacks skip both the actions and the listing.
            if (!IsPostBack)
            {
                string opt;
                if (PageRequest.GetFormString("Option") != string.Empty)
                {
                    opt = PageRequest.GetFormString("Option");
                    switch (opt)
                    {
                        case "delfolder":
                            string path = PageRequest.GetFormString("path");
                            delFolder(path);
                            break;

                        case "delFile":
                            string path1 = PageRequest.GetFormString("path");
                            delFile(path1);
                            break;

                        case "Editfolder":
                            string Path = PageRequest.GetFormString("Path");
                            string OldFolderName = PageRequest.GetFormString("OldFolderName");
                            string NewFolderName = PageRequest.GetFormString("NewFolderName");
                            editFolder(Path, OldFolderName, NewFolderName);
                            break;

                        case "EditFile":
                            string Path1 = PageRequest.GetFormString("Path");
                            string OldFileName = PageRequest.GetFormString("OldFileName");
                            string NewFileName = PageRequest.GetFormString("NewFileName");
                            editFile(Path1, OldFileName, NewFileName);
                            break;
                    }
                    // Ending the response means the caller receives only the text written by the
                    // action, or an empty body for an unknown Option.
                    Response.End();
                }
                else
                {
                    if (PageRequest.GetQueryString("ReturnValue") != string.Empty && PageRequest.GetQueryString("filepath") != string.Empty)
                    {
                        // When CreateFolder succeeds it redirects, so the listing below runs only
                        // when creation was skipped or failed.
                        CreateFolder(PageRequest.GetQueryString("ReturnValue"), PageRequest.GetQueryString("filepath"));
                    }
                    string name = "templates";
                    if (PageRequest.GetQueryString("name") != string.Empty)
                    {
                        name = PageRequest.GetQueryString("name");
                    }
                    Get(name);
                }
            }
        }

        /// <summary>
        /// Lists subfolders first and then files of the folder at ~/name. The folders link back to
        /// this page with the extended name, and the files get edit, rename and delete links.
        /// </summary>
        public void Get(string name)
        {
            string s = "~/" + name;


            lbpath.Text = HttpUtility.HtmlEncode(name);
            hfpath.Value = name;
            DirectoryInfo[] f;
            FileInfo[] n;

            DirectoryInfo path = new DirectoryInfo(Server.MapPath(s));
            f = path.GetDirectories("*.*");
            n = path.GetFiles();
            string strList = "<table width=\"100%\" id=\"tablist\"  cellspacing=\"0\" cellpadding=\"0\" border=\"0\"class=\"datatable\"><tr><th width=\"25%\">文件名称</th><th width=\"10%\">类型</th><th width=\"10%\">大小</th><th width=\"20%\">最后修改时间</th><th width=\"35%\">操作</th></tr>";
            foreach (DirectoryInfo dir in f)
            {
                // Any subfolder whose name contains "image" anywhere is left out of the listing.
                if (dir.Name.Contains("image"))
                {
                    continue;
                    
                }
                else
                {
                    string t = "<tr height=\"25\"><td><img src=\"/App_Themes/admin/style/images/treetable/fshut.gif\" /><a href=\"stencil_list.aspx?name=" + HttpUtility.HtmlAttributeEncode(name + "/" + dir.Name) + "\">" + HttpUtility.HtmlEncode(dir.Name) + "</a></td><td>文件夹</td><td>...</td><td>" + dir.LastWriteTimeUtc + "</td><td></td></tr>";
                    strList += t;
                }
            }
            foreach (FileInfo dir in n)
            {
                // Only names containing .htm, .css, .js or .ini are listed. The label checks them
                // in that order, so a name such as a.htm.js is labeled as a template.
                bool flg = dir.Name.Contains(".htm");
                bool flg1 = dir.Name.Contains(".css");
                bool flg2 = dir.Name.Contains(".js");
                bool flg3 = dir.Name.Contains(".ini");

                if (flg || flg1 || flg2 || flg3)
                {
                    string ltlMouldDescription = flg ? "模板" : flg1 ? "样式" : flg2 ? "脚本" : flg3 ? "配置" : "未知";
                    // The size uses integer division, so 1500 bytes shows as 1 kb and anything
                    // under 1024 bytes shows as 0 kb. In C# the delete path becomes two
                    // backslashes per slash, which the script literal reads as one, and
                    // MapTemplatePath turns these back into slashes.
                    string t = "<tr height=\"25\"><td><img src=\"/App_Themes/admin/style/images/treetable/new.gif\" />" + dir.Name + "</td><td>" + ltlMouldDescription + "文件</td><td>" + dir.Length / 1024 + " kb</td><td>" + dir.LastWriteTimeUtc + "</td><td><a href=\"stencil_edit.aspx?dir=" + s + "&filename=" + dir.Name + "\">编辑</a>&nbsp;<a href=\"javascript:EditFile('" + dir.Name + "');\">改名</a>&nbsp;<a href=\"javascript:DelFile('" + (name + "/" + dir.Name).Replace("/", "\\\\") + "')\">删除</a></td></tr>";
                    strList += t;
                }
            }
            strList += "</table>";

            this.Literal1.Text = strList.ToString();
        }




        /// <summary>
        /// Resolves the path relative to the site root and returns the full path only when it lies
        /// inside ~/templates. With allowRoot set, the templates folder itself is also accepted.
        /// Any other path returns null. For example, "templates/../web.config" resolves outside the
        /// root and returns null. Comparing against the root plus a separator keeps a sibling
        /// folder such as "templates2" from matching, and the comparison ignores case.
        /// </summary>
        private string MapTemplatePath(string path, bool allowRoot)
        {
            string root = Path.GetFullPath(Server.MapPath("~/templates")).TrimEnd(Path.DirectorySeparatorChar);
            string full = Path.GetFullPath(Server.MapPath("~/" + path.Replace('\\', '/'))).TrimEnd(Path.DirectorySeparatorChar);
            if (full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                || (allowRoot && string.Equals(full, root, StringComparison.OrdinalIgnoreCase)))
            {
                return full;
            }
            return null;
        }

        /// <summary>
        /// Rejects ".", "..", and any name containing '/', '\\' or ':'. For example, "../x" fails,
        /// so a rename cannot give a name that moves to another level.
        /// </summary>
        private static bool IsPlainName(string name)
        {
            return name != "." && name != ".." && name.IndexOfAny(new char[] { '/', '\\', ':' }) < 0;
        }

        private void CreateFolder(string foldername, string folderpath)
        {
            FileHelper fileHelper = new FileHelper();
            // Combines the parent path and the new name before the check, and roots are not
            // allowed, so the new folder must fall strictly inside the templates tree.
            string target = MapTemplatePath(folderpath + '\\' + foldername, false);
            if (target != null && fileHelper.CreateDirectory(target))
            {
                Response.Redirect("stencil_list.aspx?name=" + folderpath);
            }
        }

        protected void delFolder(string path)
        {
            FileHelper fileHelper = new FileHelper();
            // Roots are not allowed, so the templates folder itself can never be deleted here.
            string target = MapTemplatePath(path, false);
            if (target != null && fileHelper.DeleteDirectory(target))
            {
                Response.Write("ok");
            }
            else
            {
                Response.Write("删除失败！");
            }
        }

        protected void delFile(string path)
        {
            FileHelper fileHelper = new FileHelper();
            string target = MapTemplatePath(path, false);
            if (target != null && fileHelper.DeleteFile(target))
            {
                Response.Write("ok");
            }
            else
            {
                Response.Write("删除失败！");
            }
        }

        protected void editFolder(string Path, string OldFolderName, string NewFolderName)
        {
            FileHelper fileHelper = new FileHelper();
            // Renames may act inside the templates root itself, so allowRoot is true. Both names
            // must also pass IsPlainName before ReNameFile runs, and it is called with 0 here and
            // 1 in editFile.
            string target = MapTemplatePath(Path, true);
            if (target != null && IsPlainName(OldFolderName) && IsPlainName(NewFolderName)
                && fileHelper.ReNameFile(target, OldFolderName, NewFolderName, 0))
            {
                Response.Write("ok");
            }
            else
            {
                Response.Write("更名失败！");
            }
        }

        protected void editFile(string Path, string OldFileName, string NewFileName)
        {
            FileHelper fileHelper = new FileHelper();
            string target = MapTemplatePath(Path, true);
            if (target != null && IsPlainName(OldFileName) && IsPlainName(NewFileName)
                && fileHelper.ReNameFile(target, OldFileName, NewFileName, 1))
            {
                Response.Write("ok");
            }
            else
            {
                Response.Write("更名失败！");
            }
        }

    }
}
