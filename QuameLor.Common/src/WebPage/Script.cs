/*
 * Builds small JavaScript blocks for alerts and navigation, putting every message and URL through
 * JsString before it enters a single-quoted string. Alert only writes, and getAlert only returns
 * markup. The other methods go through Write, which ends the response.
 */
using System;
using System.Web;

namespace QuameLor.Common.WebPage
{
    /// <summary>
    /// 向页面输出提示脚本。除 Alert 外，输出后结束当前请求，调用之后的代码不再执行。
    /// </summary>
    public static class Script
    {
        /// <summary>
        /// 弹出提示（只输出脚本，不结束请求）
        /// </summary>
        public static void Alert(string message)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + JsString(message) + "');</script>");
        }

        /// <summary>
        /// 弹出提示后返回上一页
        /// </summary>
        public static void AlertAndGoBack(string message)
        {
            Write("alert('" + JsString(message) + "');history.back();");
        }

        /// <summary>
        /// 弹出提示后转到指定地址
        /// </summary>
        public static void AlertAndRedirect(string message, string url)
        {
            Write("alert('" + JsString(message) + "');location.href='" + JsString(url) + "';");
        }

        /// <summary>
        /// 弹出提示后重新载入整个窗口（顶层窗口）
        /// </summary>
        public static void AlertAndReloadAll(string message)
        {
            // Setting top.location.href to itself reloads the outermost window, not just the frame
            // that received this response.
            Write("alert('" + JsString(message) + "');top.location.href=top.location.href;");
        }

        /// <summary>
        /// 父窗口转到指定地址
        /// </summary>
        public static void ParentPageRedirect(string url)
        {
            Write("parent.location.href='" + JsString(url) + "';");
        }

        /// <summary>
        /// 返回弹出提示的脚本块，不输出
        /// </summary>
        public static string getAlert(string message)
        {
            return "<script type=\"text/javascript\">alert('" + JsString(message) + "');</script>";
        }

        private static void Write(string js)
        {
            HttpResponse response = HttpContext.Current.Response;
            // 处理程序设了 text/plain 时浏览器不会执行脚本
            response.ContentType = "text/html";
            response.Write("<script type=\"text/javascript\">" + js + "</script>");
            // Response.End stops the request by throwing ThreadAbortException, so nothing after
            // the caller's call runs, and a catch-all around it will see that exception.
            response.End();
        }

        /// <summary>
        /// 转为单引号 JavaScript 字符串的内容
        /// </summary>
        private static string JsString(string value)
        {
            if (value == null) return string.Empty;
            // Backslashes are doubled first so that the escapes added next are not doubled again.
            // Carriage returns are dropped, newlines become a backslash-n escape, and </ is split
            // so the text cannot close the script element. For example, a'b becomes a\'b.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n").Replace("</", "<\\/");
        }
    }
}
