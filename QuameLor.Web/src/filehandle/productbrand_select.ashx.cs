/*
 * Writes HTML option markup listing product brands. It always starts with an "all brands" option
 * valued 0, then adds one option per row read from ProductBrand.GetList, using the "bid" column as
 * value and the HTML-encoded "name" column as text. The option whose id equals the "value" query
 * parameter is marked selected. When a "name" query parameter is present, the options are wrapped
 * in a select element carrying that name.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Linq.Expressions;
using System.Web.Services;
using System.Text;
using QuameLor.BLL;
using QuameLor.BLL.Product;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// productbrand_select 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class productbrand_select : IHttpHandler
    {
        /// <summary>
        /// Column names read from each data row, followed by the query-string keys this handler
        /// reads.
        /// </summary>
        private string table_id = "bid";
        private string table_name = "name";
        private string table_notid = "isImplement";
        private string query_fatherid = "id";  

        private string query_selectedValue = "value";
        private string select_name = "name";

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            StringBuilder options = new StringBuilder();
            int fatherid = PageRequest.GetInt(query_fatherid);
            int selectedValue = PageRequest.GetInt(query_selectedValue);

            fatherid = (fatherid >= 0) ? fatherid : 0;
            string separater = "&nbsp;&nbsp;&nbsp;";
            int level = 0;

            if (string.IsNullOrEmpty(context.Request.QueryString[select_name]))
            {
                options.Append("<option value=\"0\">所有品牌</option>");
            }
            else
            {
                // The select name is trimmed and attribute-encoded before it is placed inside the
                // quoted name attribute.
                options.Append("<select name=\"" + HttpUtility.HtmlAttributeEncode(context.Request.QueryString[select_name].Trim()) + "\">");
                options.Append("<option value=\"0\">所有品牌</option>");
            }

            ProductBrand fb = new ProductBrand();
            QuameLor.Common.DataBase.DataByPage dpbrand = fb.GetList("sort asc", 100, "");
            using (SqlDataReader dr = dpbrand.DataReader)
            {
                // A null reader leaves only the "all brands" option in the output.
                if (dr != null)
                {


                    while (dr.Read())
                    {
                        // The row id is parsed with int.Parse for the comparison, so a value that
                        // is not integer text throws; with value=3, the row whose bid is 3 gets
                        // selected="selected".
                        options.Append("<option value=\"" + dr[table_id] + "\"" + ((selectedValue == int.Parse(dr[table_id].ToString())) ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(dr[table_name].ToString()) + "</option>");
                    }
                }
            }
            // The reader has been closed by the using block; the DataByPage object itself is
            // disposed here.
            dpbrand.Dispose();
            dpbrand = null;

            // Closes the select only when one was opened, using the same name check as the opening
            // branch.
            if (!string.IsNullOrEmpty(context.Request.QueryString[select_name]))
                options.Append("</select>");

            context.Response.Write(options.ToString());


        }
        public void ProductClassListData_Get(int fatherid, int value, ref StringBuilder options, ref int level, string separater)
        {


        }
        /// <summary>
        /// Repeats the separator level times: level 3 gives three copies, and level 0 or below
        /// gives an empty string.
        /// </summary>
        public string GetSeparaterString(int level, string separater)
        {
            string str = string.Empty;
            for (int i = 0; i < level; i++)
                str += separater;
            return str;
        }

        /// <summary>
        /// Returning false gives each request its own handler instance.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
