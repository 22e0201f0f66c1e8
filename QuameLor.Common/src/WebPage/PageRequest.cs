/*
 * Reads named values from the current request's query string or form and never returns null.
 * Missing text becomes an empty string, and missing or non-numeric integers become -1.
 */
using System;
using System.Web;

namespace QuameLor.Common.WebPage
{
    /// <summary>
    /// 读取当前请求的参数
    /// </summary>
    public static class PageRequest
    {
        #region 字符串

        /// <summary>
        /// 获得 QueryString 参数值，不存在时返回空字符串
        /// </summary>
        public static string GetQueryString(string strName)
        {
            string value = HttpContext.Current.Request.QueryString[strName];
            return value == null ? string.Empty : value;
        }

        /// <summary>
        /// 获得 Form 参数值，不存在时返回空字符串
        /// </summary>
        public static string GetFormString(string strName)
        {
            string value = HttpContext.Current.Request.Form[strName];
            return value == null ? string.Empty : value;
        }

        /// <summary>
        /// 先取 QueryString，为空时再取 Form
        /// </summary>
        public static string GetString(string strName)
        {
            string value = GetQueryString(strName);
            // An empty query value counts as missing, so with ?id= in the URL a posted id is used.
            return value == string.Empty ? GetFormString(strName) : value;
        }

        #endregion

        #region 整数

        /// <summary>
        /// 获得 QueryString 的整数值，不存在或不是整数时返回 -1
        /// </summary>
        public static int GetQueryInt(string strName)
        {
            return ToInt(GetQueryString(strName));
        }

        /// <summary>
        /// 获得 Form 的整数值，不存在或不是整数时返回 -1
        /// </summary>
        public static int GetFormInt(string strName)
        {
            return ToInt(GetFormString(strName));
        }

        /// <summary>
        /// 先取 QueryString，为空时再取 Form 的整数值，不存在或不是整数时返回 -1
        /// </summary>
        public static int GetInt(string strName)
        {
            // The fallback is decided on the text, so a non-numeric query value is parsed as -1
            // without consulting the form.
            return ToInt(GetString(strName));
        }

        /// <summary>
        /// Trims before parsing, so " 12 " gives 12; empty text, letters and numbers outside int
        /// range all give -1, the same as a literal -1.
        /// </summary>
        private static int ToInt(string value)
        {
            int result;
            return int.TryParse(value.Trim(), out result) ? result : -1;
        }

        #endregion
    }
}
