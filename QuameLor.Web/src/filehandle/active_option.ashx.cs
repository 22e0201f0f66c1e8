/*
 * Returns, as text, the class list of one article channel for a client-side dropdown. The output
 * is a comma-separated list of label|value pairs. It starts with a fixed top-level entry whose
 * value is 0, followed by one entry per row from the channel's GetAll reader, with each label
 * indented by its depth.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using QuameLor.BLL.SystemInfo;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// active_option 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class active_option : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            // QueryString yields null for a missing key, and null is not equal to "", so a request
            // without channelId still calls Channel_Class_Menu, with null.
            if (HttpContext.Current.Request.QueryString["channelId"] != "")
            {
                //替换获取下拉菜单的方法
                string menu = Channel_Class_Menu(HttpContext.Current.Request.QueryString["channelId"]);
                context.Response.Write(menu);
            }
        }

        public string Channel_Class_Menu(string channelId)
        {
            ArticleChannel ac = new ArticleChannel();
            StringBuilder strOption = new StringBuilder();
            strOption.Append("→顶级类别|0");
            using (System.Data.SqlClient.SqlDataReader myReader = ac.GetAll(channelId))
            {
                if (myReader != null)
                {
                    while (myReader.Read())
                    {
                        string str = "";
                        string nbsp = "";
                        // The loop adds one padding character per level beyond the first:
                        // Class_Depth 3 gives two, and a depth of 1 or less gives none.
                        for (int j = 1; j < Convert.ToInt32(myReader["Class_Depth"]); j++)
                        {
                            nbsp += "\uE800";
                        }
                        str = nbsp + "┝" + myReader[1].ToString();
                        // Column 1 supplies the label and column 0 the value. For example, depth
                        // 2, name "News" and id 7 append ",<pad>┝News|7".
                        strOption.Append("," + str + "|" + myReader[0].ToString() + "");
                    }
                    myReader.Close();
                }
            }
            return strOption.ToString();
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for every request.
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
