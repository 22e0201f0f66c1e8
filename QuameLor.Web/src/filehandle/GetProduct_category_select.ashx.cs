/*
 * Serves the product class tree for a dropdown, either as HTML options or as nested JSON. The
 * query values id (parent class), value (selected class), json (output mode) and name (select name
 * or JSON key) steer the output. Both modes recurse through GetFatherList from the given parent,
 * emitting each child before its own children, so the output follows the tree depth first. In HTML
 * mode, depth is shown as repeated &nbsp; indentation; in JSON mode, depth is shown as nested
 * children arrays.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Text;
using System.Data;

using QuameLor.BLL.Product;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// 获取 Product_category_select 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class productclass_select : IHttpHandler
    {
        /// <summary>
        /// These are the column names read from each row that GetFatherList returns.
        /// </summary>
        private string table_id = "cid";
        private string table_name = "name";
        private string table_notid = "isImplement";

        /// <summary>
        /// These are the query string names of the parent id and the selected value.
        /// </summary>
        private string query_fatherid = "id";

        private string query_selectedValue = "value";

        /// <summary>
        /// <select name="name">， name 变量
        /// </summary>
        private string select_name = "name";

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";

            StringBuilder sb = new StringBuilder();

            // A negative parent id is clamped to 0.
            int query_fatherid = PageRequest.GetInt(this.query_fatherid); if (query_fatherid < 0) query_fatherid = 0;

            int selectedvalue = PageRequest.GetInt(query_selectedValue);

            // 0 gives HTML output, and any positive json value switches to JSON.
            int query_json = PageRequest.GetInt("json"); if (query_json < 0) query_json = 0;

            string separater = "&nbsp;&nbsp;&nbsp;"; int level = 0;

            if (query_json == 0)
            {
                // Without a name, only bare option elements are written. With a name, they are
                // wrapped in a select element carrying that name.
                if (string.IsNullOrEmpty(context.Request.QueryString[select_name]))
                {
                    sb.Append("<option value=\"0\">所有分类</option>");
                }
                else
                {
                    sb.Append("<select name=\"" + HttpUtility.HtmlAttributeEncode(context.Request.QueryString[select_name].Trim()) + "\">");
                    sb.Append("<option value=\"0\">所有分类</option>");
                }

                ProductClassListData_Get(query_fatherid, selectedvalue, ref sb, ref level, separater);

                if (!string.IsNullOrEmpty(context.Request.QueryString[select_name]))
                    sb.Append("</select>");
            }
            else
            {
                string json_name = context.Request.QueryString[select_name];
                if (string.IsNullOrEmpty(json_name))
                    json_name = "data";

                sb.Append("{\"" + HttpUtility.JavaScriptStringEncode(json_name.Trim()) + "\":[");

                ProductClassListData_Get_Json(query_fatherid, selectedvalue, ref sb);

                sb.Append("]}");
            }

            context.Response.Write(sb.ToString());
        }

        public void ProductClassListData_Get(int fatherid, int value, ref StringBuilder options, ref int level, string separater)
        {
            foreach (DataRow dr in new Productclass().GetFatherList(fatherid).Rows)
            {
                // A row whose isImplement is 0 is written disabled, and the row whose cid equals
                // value is marked selected. Class names are HTML-encoded before they are written.
                options.Append("<option value=\"" + dr[table_id].ToString() + "\"" + (value == int.Parse(dr[table_id].ToString()) ? " selected=\"selected\"" : "") + (int.Parse(dr[table_notid].ToString())==0?" disabled=\"disabled\"":"") + ">" + GetSeparaterString(level, separater) + HttpUtility.HtmlEncode(dr[table_name].ToString()) + "</option>");

                // level is raised only around the recursive call, so children are indented one
                // step deeper and their siblings keep the parent's indent.
                level = level + 1; ProductClassListData_Get(int.Parse(dr[table_id].ToString()), value, ref options, ref level, separater); level = level - 1;
            }
        }

        public void ProductClassListData_Get_Json(int fatherid, int value, ref StringBuilder options)
        {
            DataRowCollection drs = new Productclass().GetFatherList(fatherid).Rows;

            for (int i = 0; i < drs.Count; i++)
            {
                DataRow dr = drs[i];

                // cid is written unquoted, so it appears in the JSON as a number. The name is
                // JavaScript-string-encoded.
                options.Append("{\"value\":" + dr[table_id].ToString() + ",\"selected\":" + (value == int.Parse(dr[table_id].ToString()) ? "true" : "false") + ",\"disabled\":" + (int.Parse(dr[table_notid].ToString()) == 0 ? "true" : "false") + ",\"name\":\"" + HttpUtility.JavaScriptStringEncode(dr[table_name].ToString()) + "\",\"children\":[");

                ProductClassListData_Get_Json(int.Parse(dr[table_id].ToString()), value, ref options);

                options.Append("]}");

                // A comma is written only between siblings, never after the last one, so an empty
                // level stays as [].
                if (!(i == (drs.Count - 1)))
                    options.Append(",");
            }
        }

        /// <summary>
        /// Repeats the separator once per level: at level 2 with "&amp;nbsp;&amp;nbsp;&amp;nbsp;"
        /// the result is six &amp;nbsp;.
        /// </summary>
        public string GetSeparaterString(int level, string separater)
        {
            string ss = string.Empty;
            for (int i = 0; i < level; i++)
                ss += separater;

            return ss;
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET use a fresh handler instance for each request.
                return false;
            }
        }
    }
}
