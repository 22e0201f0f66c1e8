/*
 * Pages SQL Server query results with ROW_NUMBER. Sql is marked with [select], [from], an optional
 * [where] and an optional [order by]. Parse splits it, RequestWhere adds column filters from
 * request fields named w_l_ or w_d_, and Load runs a count query followed by a query for the
 * current page's row range. Loading is lazy and cached by the loaded flag: setting Sql, OrderBy,
 * PageSize or PageIndex, or calling GetRecordSetByPage, closes the open reader and forces a new
 * query on the next read of DataReader, RecordCount or PageCount. The toolbar properties build
 * first, previous, up to ten page numbers, next and last links.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace QuameLor.Common.DataBase
{
    /// <summary>
    /// 分页类。Sql 写成 "[select] 字段 [from] 表 [where] 条件 [order by] 排序"（[where]、[order by] 可省略），
    /// 按 ROW_NUMBER() 取当前页记录，并输出分页条。
    /// 有 [where] 时，表单和地址栏中非空的 w_l_列名（包含）、w_d_列名（等于）作为条件加入（值以参数传入）。
    /// 当前页为 PageIndex（从 1 开始），未设置时取地址栏参数 pageindex。
    /// 记录在第一次读 DataReader、RecordCount 或 PageCount 时查询；之后改 Sql、OrderBy、PageSize、PageIndex 会重新查询。
    /// </summary>
    public class DataByPage : IDisposable
    {
        private string sql = string.Empty;
        private string orderBy = string.Empty;
        private int pageSize = 15;
        private int pageIndex;
        private int pageCount;
        private int recordCount;
        private SqlDataReader dataReader;
        private bool loaded;
        /// <summary>
        /// Matches a name that is, or ends after a $ with, w_l_ or w_d_ plus an identifier; group 1
        /// gives l (like) or d (equals) and group 2 the column, e.g. ctl00$workspace$w_d_Status
        /// gives d and Status.
        /// </summary>
        private static readonly Regex FilterName = new Regex(@"(?:^|\$)w_([ld])_([A-Za-z_][A-Za-z0-9_]*)$");

        #region 属性

        /// <summary>
        /// 带 [select] [from] [where] [order by] 标记的查询语句
        /// </summary>
        public string Sql
        {
            get { return sql; }
            set { sql = value; Reset(); }
        }

        /// <summary>
        /// Sql 中没有 [order by] 时使用的排序
        /// </summary>
        public string OrderBy
        {
            get { return orderBy; }
            set { orderBy = value; Reset(); }
        }

        /// <summary>
        /// 每页记录数，默认 15
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; Reset(); }
        }

        /// <summary>
        /// 当前页，从 1 开始；未设置（小于 1）时取地址栏参数 pageindex
        /// </summary>
        public int PageIndex
        {
            get
            {
                // An explicitly set page wins; otherwise the query string is read again on every
                // get.
                if (pageIndex > 0)
                    return pageIndex;
                int index = 1;
                if (HttpContext.Current != null)
                    int.TryParse(HttpContext.Current.Request.QueryString["pageindex"], out index);
                return index > 0 ? index : 1;
            }
            set { pageIndex = value; Reset(); }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { Load(); return pageCount; }
            // A value set here is replaced when Load runs.
            set { pageCount = value; }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int RecordCount
        {
            get { Load(); return recordCount; }
        }

        /// <summary>
        /// 当前页的记录，没有记录时为 null
        /// </summary>
        public SqlDataReader DataReader
        {
            get { Load(); return dataReader; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 按当前的 Sql、PageSize、PageIndex 取记录（在第一次读 DataReader 等属性时执行）
        /// </summary>
        public void GetRecordSetByPage()
        {
            Reset();
        }

        /// <summary>
        /// 自由标签：带分页标记的 Sql 按页取；否则标签的 Sql 原样执行，全部结果放入 DataReader
        /// </summary>
        public void GetRecordFreelabelByPage()
        {
            Reset();
            // Without a [from] marker the Sql runs unchanged; loaded is set so later property
            // reads skip Load, and RecordCount and PageCount are not recomputed for this result.
            if (Find(sql, "[from]") < 0)
            {
                loaded = true;
                dataReader = SQLServerHelper.ExecuteReader(sql);
            }
        }

        /// <summary>
        /// 关闭 DataReader（记录数、页数保留）
        /// </summary>
        public void Dispose()
        {
            if (dataReader != null && !dataReader.IsClosed)
                dataReader.Close();
            dataReader = null;
        }

        private void Reset()
        {
            // Closes only the reader; the counts stay until the next Load.
            Dispose();
            loaded = false;
        }

        /// <summary>
        /// 统计记录数并打开当前页
        /// </summary>
        private void Load()
        {
            if (loaded)
                return;
            // Set before parsing, so an Sql without the required markers is not parsed again on
            // every read; counts stay 0 and DataReader stays null.
            loaded = true;
            recordCount = 0;
            pageCount = 0;

            string fields, from, where, order;
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (!Parse(out fields, out from, out where, out order, parameters))
                return;
            // A page size below 1 becomes 15 in the field itself, which also keeps the division
            // below from hitting zero.
            if (pageSize < 1)
                pageSize = 15;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from " + from + where);
            recordCount = Convert.ToInt32(SQLServerHelper.GetSingle(strSql.ToString(), parameters.ToArray()));
            // Ceiling division: 31 records at 15 per page give 3 pages, and 0 records give 0.
            pageCount = (recordCount + pageSize - 1) / pageSize;
            // The requested page is clamped to 1..pageCount and stored, so PageIndex then reports
            // the page actually shown; e.g. pageindex=9 with 3 pages shows page 3. With 0 pages
            // Min gives 0 and Max raises it to 1.
            int index = Math.Max(1, Math.Min(PageIndex, pageCount));
            pageIndex = index;
            if (recordCount == 0)
                return;

            strSql = new StringBuilder();
            strSql.Append("select * from (select " + fields + ",ROW_NUMBER() OVER (ORDER BY " + order + ") as __rownum");
            strSql.Append(" from " + from + where + ") as __page");
            strSql.Append(" where __rownum between @begin and @end order by __rownum");
            // Rows for the page, e.g. page 2 at 15 per page gives rows 16 to 30; the filter
            // parameters are reused because the where clause is the same as in the count.
            parameters.Add(new SqlParameter("@begin", (object)((index - 1) * pageSize + 1)));
            parameters.Add(new SqlParameter("@end", (object)(index * pageSize)));
            dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 拆分 Sql：字段、表（可带普通 where）、" where 条件"（有 [where] 时加上地址栏和表单的查询条件）、排序
        /// </summary>
        private bool Parse(out string fields, out string from, out string where, out string order, List<SqlParameter> parameters)
        {
            // Offsets 8, 6, 7 and 10 below are the lengths of [select], [from], [where] and [order
            // by]; markers are found ignoring case.
            fields = from = where = order = string.Empty;
            int iSelect = Find(sql, "[select]");
            int iFrom = Find(sql, "[from]");
            // Both [select] and [from] must be present, with [from] after [select]; otherwise
            // nothing loads.
            if (iSelect < 0 || iFrom < iSelect)
                return false;
            int iOrder = Find(sql, "[order by]");
            int end = iOrder < 0 ? sql.Length : iOrder;
            int iWhere = Find(sql, "[where]");
            // A [where] that is missing, before [from] or after [order by] is treated as absent,
            // so the table part runs to [order by] or the end.
            if (iWhere < iFrom || iWhere > end)
                iWhere = end;

            fields = sql.Substring(iSelect + 8, iFrom - iSelect - 8);
            from = sql.Substring(iFrom + 6, iWhere - iFrom - 6);
            // The written condition is parenthesised so the and-joined request filters apply to
            // all of it; e.g. a=1 or b=2 becomes where (a=1 or b=2) and the filters.
            if (iWhere < end && sql.Substring(iWhere + 7, end - iWhere - 7).Trim().Length > 0)
                where = " where (" + sql.Substring(iWhere + 7, end - iWhere - 7) + ")";
            // Request filters are added only when [where] is present, even if nothing follows the
            // marker.
            string filter = iWhere < end ? RequestWhere(fields, from, parameters) : string.Empty;
            if (filter.Length > 0)
                where = (where.Length > 0 ? where + " and " : " where ") + filter;
            if (iOrder >= 0)
                order = sql.Substring(iOrder + 10).Trim();
            if (order.Length == 0)
                order = string.IsNullOrEmpty(orderBy) || orderBy.Trim().Length == 0 ? "(select 0)" : orderBy;
            return true;
        }

        /// <summary>
        /// 地址栏和表单中非空的 w_l_列名（like 包含）、w_d_列名（等于）条件，以 and 连接；
        /// 母版页中的控件名（ctl00$workspace$w_l_列名）取最后一个 $ 之后的部分，列名只能是字母、数字和下划线，且须是查询结果中的列
        /// </summary>
        private static string RequestWhere(string fields, string from, List<SqlParameter> parameters)
        {
            List<string> conditions = new List<string>();
            List<string> columns = null;
            if (HttpContext.Current == null)
                return string.Empty;
            HttpRequest request = HttpContext.Current.Request;
            // The query string is read before the form; a key present in both adds a condition for
            // each.
            foreach (NameValueCollection values in new NameValueCollection[] { request.QueryString, request.Form })
            {
                foreach (string key in values.AllKeys)
                {
                    Match m = FilterName.Match(key ?? string.Empty);
                    string value = (values[key] ?? string.Empty).Trim();
                    if (!m.Success || value.Length == 0)
                        continue;
                    // Column names are fetched at most once per call, and only when a matching
                    // non-empty field turns up.
                    if (columns == null)
                        columns = Columns(fields, from);
                    // Columns are compared in lower case; names not among the result columns are
                    // skipped.
                    if (!columns.Contains(m.Groups[2].Value.ToLowerInvariant()))
                        continue;
                    // Numbering continues from the parameters already in the list, so names stay
                    // unique, e.g. @w0, @w1.
                    string name = "@w" + parameters.Count;
                    bool like = m.Groups[1].Value == "l";
                    conditions.Add("[" + m.Groups[2].Value + "]" + (like ? " like " : "=") + name);
                    // A like value is wrapped in % for a contains match; both kinds are passed as
                    // parameters rather than in the text.
                    parameters.Add(new SqlParameter(name, like ? "%" + value + "%" : value));
                }
            }
            return string.Join(" and ", conditions.ToArray());
        }

        /// <summary>
        /// 查询结果的列名（小写）
        /// </summary>
        private static List<string> Columns(string fields, string from)
        {
            List<string> columns = new List<string>();
            // where 1=0 returns no rows but still exposes the result's column names.
            using (SqlDataReader reader = SQLServerHelper.ExecuteReader("select " + fields + " from " + from + " where 1=0"))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    columns.Add(reader.GetName(i).ToLowerInvariant());
            }
            return columns;
        }

        private static int Find(string s, string marker)
        {
            // A null Sql gives -1, as if the marker were missing.
            return s == null ? -1 : s.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region 分页条

        /// <summary>
        /// 后台分页条
        /// </summary>
        public string PageToolBar
        {
            // Max keeps an empty result showing page 1 of 1.
            get { return "共 " + RecordCount + " 条记录 第 " + PageIndex + "/" + Math.Max(1, PageCount) + " 页 " + ToolBar(false); }
        }

        /// <summary>
        /// 前台分页条（动态地址）
        /// </summary>
        public string ReceptionToolBar
        {
            get { return ToolBar(false); }
        }

        /// <summary>
        /// 前台分页条（伪静态地址：文件名-参数值-参数值.html）
        /// </summary>
        public string ReceptionHtmlToolBar
        {
            get { return ToolBar(true); }
        }

        /// <summary>
        /// 首页、上一页、页码、下一页、尾页
        /// </summary>
        private string ToolBar(bool html)
        {
            int count = PageCount;
            int index = PageIndex;
            StringBuilder sb = new StringBuilder();
            if (count < 1)
                return sb.ToString();
            sb.Append(Link(1, "首页", index > 1, html));
            sb.Append(Link(index - 1, "上一页", index > 1, html));
            // The window starts up to 4 pages before the current one and spans up to 10 numbers;
            // e.g. page 7 of 20 shows 3 to 12, and page 2 of 5 shows 1 to 5.
            int first = Math.Max(1, index - 4);
            int last = Math.Min(count, first + 9);
            for (int i = first; i <= last; i++)
                sb.Append(Link(i, i.ToString(), i != index, html));
            sb.Append(Link(index + 1, "下一页", index < count, html));
            sb.Append(Link(count, "尾页", index < count, html));
            return sb.ToString();
        }

        private static string Link(int page, string text, bool enabled, bool html)
        {
            // Disabled entries, such as the current page or first and previous on page 1, become
            // plain spans.
            if (!enabled)
                return "<span>" + text + "</span> ";
            // The URL is attribute-encoded because query strings contain &.
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(PageUrl(page, html)) + "\">" + text + "</a> ";
        }

        /// <summary>
        /// 当前地址，pageindex 换成 page，保留其他参数和表单中的查询条件
        /// </summary>
        private static string PageUrl(int page, bool html)
        {
            HttpRequest request = HttpContext.Current.Request;
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            // Posted filter fields are copied into the link under the name after the last $, so
            // filters sent by a form survive paging by link, where RequestWhere finds them in the
            // query string.
            foreach (string key in request.Form.AllKeys)
            {
                if (FilterName.IsMatch(key ?? string.Empty) && request.Form[key].Trim().Length > 0)
                    query[key.Substring(key.LastIndexOf('$') + 1)] = request.Form[key].Trim();
            }
            // Sets or replaces pageindex and keeps every other parameter.
            query["pageindex"] = page.ToString();
            if (!html)
                return request.Path + "?" + query.ToString();

            string path = request.Path;
            int dot = path.LastIndexOf('.');
            // The extension is removed only when the last dot lies after the last slash, that is,
            // in the file name.
            if (dot > path.LastIndexOf('/'))
                path = path.Substring(0, dot);
            StringBuilder url = new StringBuilder(path);
            // Only the values go into the address, in the collection's key order and URL-encoded;
            // e.g. /list.aspx with id=3 and pageindex=2 gives /list-3-2.html.
            foreach (string key in query.AllKeys)
                url.Append("-" + HttpUtility.UrlEncode(query[key]));
            return url.Append(".html").ToString();
        }

        #endregion
    }
}
