/*
 * Static helpers for input text: stripping tags and surrounding whitespace, lenient integer
 * parsing, and truncation with an optional suffix.
 */
using System;
using System.Text.RegularExpressions;

namespace QuameLor.Common.Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// 过滤用户输入：去掉首尾空白和 HTML 标记
        /// </summary>
        public static string InputTexts(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            // Removes everything from each < to the next >; e.g. " <b>hi</b> " becomes "hi".
            return Regex.Replace(text, "<[^>]*>", string.Empty).Trim();
        }

        /// <summary>
        /// 转为整数，不是整数时返回 0
        /// </summary>
        public static int StringToInt(string text)
        {
            int result;
            // Null, empty, non-numeric and out-of-range input all give 0.
            return int.TryParse(text, out result) ? result : 0;
        }

        /// <summary>
        /// 截取前 length 个字符
        /// </summary>
        public static string SubString(string text, int length)
        {
            return SubStringAndAppend(text, length, string.Empty);
        }

        /// <summary>
        /// 截取前 length 个字符，截断时在末尾加上 append
        /// </summary>
        public static string SubStringAndAppend(string text, int length, string append)
        {
            // Null or empty input is returned as is, so null stays null; text no longer than
            // length gets no suffix.
            if (string.IsNullOrEmpty(text) || text.Length <= length) return text;
            // The suffix goes beyond length; e.g. ("abcdef", 3, "...") gives "abc...", six
            // characters.
            return text.Substring(0, length) + append;
        }
    }
}
