using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;

namespace QuameLor.Common.DataBase
{
    /// <summary>
    /// 分页类。Sql 写成 "[select] 字段 [from] 表 [where] 条件 [order by] 排序"（[where]、[order by] 可省略），
    /// 按 ROW_NUMBER() 取当前页记录，并输出分页条。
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
            loaded = true;
            recordCount = 0;
            pageCount = 0;

            string fields, from, where, order;
            if (!Parse(out fields, out from, out where, out order))
                return;
            if (pageSize < 1)
                pageSize = 15;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from " + from + where);
            recordCount = Convert.ToInt32(SQLServerHelper.GetSingle(strSql.ToString()));
            pageCount = (recordCount + pageSize - 1) / pageSize;
            int index = Math.Max(1, Math.Min(PageIndex, pageCount));
            pageIndex = index;
            if (recordCount == 0)
                return;

            strSql = new StringBuilder();
            strSql.Append("select * from (select " + fields + ",ROW_NUMBER() OVER (ORDER BY " + order + ") as __rownum");
            strSql.Append(" from " + from + where + ") as __page");
            strSql.Append(" where __rownum between @begin and @end order by __rownum");
            SqlParameter[] parameters = {
                    new SqlParameter("@begin", SqlDbType.Int),
                    new SqlParameter("@end", SqlDbType.Int)};
            parameters[0].Value = (index - 1) * pageSize + 1;
            parameters[1].Value = index * pageSize;
            dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 拆分 Sql：字段、表（可带普通 where）、" where 条件"、排序
        /// </summary>
        private bool Parse(out string fields, out string from, out string where, out string order)
        {
            fields = from = where = order = string.Empty;
            int iSelect = Find(sql, "[select]");
            int iFrom = Find(sql, "[from]");
            if (iSelect < 0 || iFrom < iSelect)
                return false;
            int iOrder = Find(sql, "[order by]");
            int end = iOrder < 0 ? sql.Length : iOrder;
            int iWhere = Find(sql, "[where]");
            if (iWhere < iFrom || iWhere > end)
                iWhere = end;

            fields = sql.Substring(iSelect + 8, iFrom - iSelect - 8);
            from = sql.Substring(iFrom + 6, iWhere - iFrom - 6);
            if (iWhere < end && sql.Substring(iWhere + 7, end - iWhere - 7).Trim().Length > 0)
                where = " where " + sql.Substring(iWhere + 7, end - iWhere - 7);
            if (iOrder >= 0)
                order = sql.Substring(iOrder + 10).Trim();
            if (order.Length == 0)
                order = string.IsNullOrEmpty(orderBy) || orderBy.Trim().Length == 0 ? "(select 0)" : orderBy;
            return true;
        }

        private static int Find(string s, string marker)
        {
            return s == null ? -1 : s.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region 分页条

        /// <summary>
        /// 后台分页条
        /// </summary>
        public string PageToolBar
        {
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
            if (!enabled)
                return "<span>" + text + "</span> ";
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(PageUrl(page, html)) + "\">" + text + "</a> ";
        }

        /// <summary>
        /// 当前地址，pageindex 换成 page，保留其他参数
        /// </summary>
        private static string PageUrl(int page, bool html)
        {
            HttpRequest request = HttpContext.Current.Request;
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            query["pageindex"] = page.ToString();
            if (!html)
                return request.Path + "?" + query.ToString();

            string path = request.Path;
            int dot = path.LastIndexOf('.');
            if (dot > path.LastIndexOf('/'))
                path = path.Substring(0, dot);
            StringBuilder url = new StringBuilder(path);
            foreach (string key in query.AllKeys)
                url.Append("-" + HttpUtility.UrlEncode(query[key]));
            return url.Append(".html").ToString();
        }

        #endregion
    }
}
