/*
 * Lets an administrator open a template file under the site's templates folder in an editor and
 * save it back. The first GET reads the dir and filename query values, builds the back link and
 * loads the file. The save button rereads the same query values and writes the editor's text. Both
 * reading and saving resolve the path through GetTemplateFilePath, which returns null for any
 * location outside templates or outside the named folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.WebPage;
using System.Text.RegularExpressions;

namespace QuameLor.Web.admin.templates
{
    public partial class stencil_edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request keeps a postback from overwriting the edited text
            // with the file's saved content.
            if (!IsPostBack)
            {
                txtContent.FullPage = true;
                string dir = PageRequest.GetQueryString("dir");
                string filename = PageRequest.GetQueryString("filename");
                // For dir "~/templates/default" the link becomes
                // "stencil_list.aspx?name=templates/default".
                returnLink.NavigateUrl = "stencil_list.aspx?name=" + dir.Replace("~/", "");

                // With no filename the editor stays empty and no read is attempted.
                if (filename != string.Empty)
                {
                    GetTemplatesContent(dir, filename);
                }
            }
        }

        /// <summary>
        /// 获得模板的内容
        /// </summary>
        public void GetTemplatesContent(string dir, string filename)
        {
            try
            {
                // A rejected location comes back as null and is raised as FileNotFoundException,
                // so it takes the same catch path as any read failure.
                string filePath = GetTemplateFilePath(dir, filename);
                if (filePath == null)
                {
                    throw new System.IO.FileNotFoundException(filename);
                }
                QuameLor.Common.Common.FileHelper fhelper = new QuameLor.Common.Common.FileHelper();
                string content = fhelper.ReadFileContent(filePath, System.Text.Encoding.UTF8);
                txtContent.Value = content;
            }
            catch
            {
                ltlMsg.Text = "文件不存在！";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            string dir = PageRequest.GetQueryString("dir");
            string filename = PageRequest.GetQueryString("filename");
            string content = txtContent.Value;
            // Tags are stripped before the emptiness test, so content such as "<p> </p>" leaves
            // only whitespace, and the click then saves nothing and shows no message.
            if (!Regex.Replace(content, "<[^>]*?>", "").Trim().Equals(string.Empty))
            {
                QuameLor.Common.Common.FileHelper fhelper = new QuameLor.Common.Common.FileHelper();
                string filePath = GetTemplateFilePath(dir, filename);
                // The null check short-circuits, so a rejected path reports failure without
                // calling WriteFileContent.
                bool result = filePath != null && fhelper.WriteFileContent(filePath, content, true);
                if (result)
                {
                    ltlMsg.Text = "操作成功,模板以保存！";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
                else
                {
                    ltlMsg.Text = "操作失败,模板没有保存！";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
            }
        }

        /// <summary>
        /// 获得模板文件的完整路径，目录必须位于 templates 之内，文件必须位于该目录之内
        /// </summary>
        private string GetTemplateFilePath(string dir, string filename)
        {
            string rootDir = System.IO.Path.GetFullPath(Server.MapPath("~/templates")).TrimEnd('\\', '/') + "/";
            string baseDir = System.IO.Path.GetFullPath(Server.MapPath(dir)).TrimEnd('\\', '/') + "/";
            // Both paths are normalised with GetFullPath and compared ignoring case, so a filename
            // like "../x" resolves to the folder above baseDir, fails the second prefix test and
            // yields null, while a dir outside templates fails the first.
            string fullPath = System.IO.Path.GetFullPath(baseDir + filename);
            if (!baseDir.StartsWith(rootDir, StringComparison.OrdinalIgnoreCase) || !fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }
    }
}
