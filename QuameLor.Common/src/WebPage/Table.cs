using System;
using System.Text;

namespace QuameLor.Common.WebPage
{
    /// <summary>
    /// 拼接后台列表的 HTML 表格：先加单元格，再用 AddRow 结束一行，最后 GetTable 取得表格
    /// </summary>
    public class Table
    {
        private StringBuilder rows = new StringBuilder();
        private StringBuilder cells = new StringBuilder();

        #region 表头

        /// <summary>
        /// 加一行表头，格式为 "名称/宽度,名称/宽度,..."，宽度可为空
        /// </summary>
        public void AddHead(string heads)
        {
            foreach (string head in heads.Split(','))
            {
                string[] parts = head.Split('/');
                AddHeadCol(parts.Length > 1 ? parts[1] : string.Empty, parts[0]);
            }
            AddRow();
        }

        /// <summary>
        /// 加一个表头单元格
        /// </summary>
        /// <param name="width">宽度，如 "10%"，可为空</param>
        /// <param name="text">内容</param>
        public void AddHeadCol(string width, string text)
        {
            AddHeadCol(width, string.Empty, text);
        }

        /// <summary>
        /// 加一个表头单元格
        /// </summary>
        /// <param name="width">宽度，如 "10%"，可为空</param>
        /// <param name="style">样式，如 "text-align:left"，可为空</param>
        /// <param name="text">内容</param>
        public void AddHeadCol(string width, string style, string text)
        {
            cells.Append("<th" + Attribute("width", width) + Attribute("style", style) + ">" + text + "</th>");
        }

        #endregion

        #region 单元格

        /// <summary>
        /// 加一个单元格
        /// </summary>
        public void AddCol(string text)
        {
            AddCol(string.Empty, string.Empty, text);
        }

        /// <summary>
        /// 加一个跨列的单元格
        /// </summary>
        /// <param name="colspan">跨列数，可为空</param>
        /// <param name="text">内容</param>
        public void AddCol(string colspan, string text)
        {
            AddCol(string.Empty, colspan, text);
        }

        /// <summary>
        /// 加一个单元格
        /// </summary>
        /// <param name="style">样式，如 "text-align:left"，可为空</param>
        /// <param name="colspan">跨列数，可为空</param>
        /// <param name="text">内容</param>
        public void AddCol(string style, string colspan, string text)
        {
            cells.Append("<td" + Attribute("style", style) + Attribute("colspan", colspan) + ">" + text + "</td>");
        }

        #endregion

        /// <summary>
        /// 结束当前行
        /// </summary>
        public void AddRow()
        {
            if (cells.Length == 0) return;
            rows.Append("<tr>" + cells.ToString() + "</tr>");
            cells.Length = 0;
        }

        /// <summary>
        /// 取得表格的 HTML
        /// </summary>
        public string GetTable()
        {
            AddRow();
            return "<table width=\"100%\">" + rows.ToString() + "</table>";
        }

        private static string Attribute(string name, string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : " " + name + "=\"" + value + "\"";
        }
    }
}
