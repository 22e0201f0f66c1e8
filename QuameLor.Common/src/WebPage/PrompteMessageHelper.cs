/*
 * Thin wrappers over Script for ashx handlers; both write the script and end the response, so code
 * after either call does not run.
 */
using System;

namespace QuameLor.Common.WebPage
{
    /// <summary>
    /// 处理程序（ashx）的提示信息。输出后结束当前请求。
    /// </summary>
    public static class PrompteMessageHelper
    {
        /// <summary>
        /// 提示后返回上一页
        /// </summary>
        public static void show(string message)
        {
            Script.AlertAndGoBack(message);
        }

        /// <summary>
        /// 提示后转到指定地址
        /// </summary>
        public static void showAndGo(string message, string url)
        {
            Script.AlertAndRedirect(message, url);
        }
    }
}
