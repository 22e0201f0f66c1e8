/*
 * Builds the admin template-management page and also handles its template-switch action. On a
 * first view, DefaultGetList and GetList each run the ShopStyle list query. They render the
 * current default template and the other templates as HTML cards into Literal2 and Literal1. When
 * a form post carries a non-empty Option, the page acts as an action endpoint instead: for Option
 * "template" with a positive id it calls SetTemplate, which flags that style as default and stores
 * its path in the site settings, and then it ends the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Common;


namespace QuameLor.Web.admin.templates
{
    /// <summary>
    /// 模板管理
    /// </summary>
    public class template : System.Web.UI.Page
    {
        /// <summary>
        /// Receives the default-template card built by DefaultGetList.
        /// </summary>
        protected System.Web.UI.WebControls.Literal Literal2;
        /// <summary>
        /// Receives the four-wide grid of non-default templates built by GetList.
        /// </summary>
        protected System.Web.UI.WebControls.Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-empty Option field marks an action post, so no list HTML is built on this
            // path.
            if (PageRequest.GetFormString("Option") != string.Empty)
            {
                string option = Request.Form["Option"].Trim();
                int id = PageRequest.GetFormInt("id");
                string temPath = PageRequest.GetFormString("TemPath");
                // Nothing changes unless the trimmed Option is exactly "template" and id is
                // positive; otherwise the response body is empty.
                if (option == "template" && id > 0)
                {
                    SetTemplate(temPath, id);
                }
                else
                {
                    if (option == "PutoutFemplate")
                    {
                    }
                }
                // Ends the response here so that only SetTemplate's "Ok" text, or nothing, reaches
                // the caller and no page markup follows.
                Response.End();
            }
            else
            {
                // On postbacks the literals are not rebuilt and keep the text restored from view
                // state.
                if (!IsPostBack)
                {
                    //第一次加载页面时进行的操作

                    Literal2.Text = DefaultGetList();
                    Literal1.Text = GetList();
                }
            }
        }


        /// <summary>
        /// 模板列表
        /// </summary>
        /// <returns></returns>
        protected string GetList()
        {
            QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
            QuameLor.Common.WebPage.Table bll = new QuameLor.Common.WebPage.Table();
            ShopStyle st = new ShopStyle();
            // Each list method runs its own query, and the using block below closes the reader
            // after a single pass.
            DataByPage dp = st.GetList();  
         
            StringBuilder row = new StringBuilder();
            using (SqlDataReader dr = dp.DataReader)
            {
                row.Append("<table width='100%' bgcolor=\"#F5F5F5\">");
                row.Append("<tr>");
                int cout = 0;
                // A null reader leaves just an empty one-row table.
                if (dr != null) while (dr.Read())
                {
                    // Only rows with IsDefault "0" become cards here; the default template is
                    // rendered separately by DefaultGetList.
                    if (dr["IsDefault"].ToString() == "0")
                    {
                    cout +=1 ;

                        row.Append("<td width=\"200px\">");
                        row.Append("<table width=\"180\" bgcolor=\"#F5F5F5\" style=\"clear:both;\">");
                        row.Append("<tr>");
                        row.Append("<td style=\"border: 1px solid #999999;\" width=\"150\" align=\"Center\">");
                        row.Append(
                            string.Format(
                                "<a href=\"stencil_list.aspx?name={1}\"><img src=\"{0}\" border=\"0\"/></a>",
                               sp.PicHttp + dr["SampleMapPath"].ToString(), dr["TemplatePath"].ToString()));
                        row.Append(string.Format("<br><div><strong>{0}({1})</strong>", dr["Name"].ToString(), dr["Version"].ToString()));
                        row.Append("<ul>");
                        row.Append("<li>提供者：<a href=\"http://www.vendor.example\" target=\"_blank\">示例科技</a></li>");
                        row.Append("<li>" +string.Format("<a href=\"stencil_list.aspx?name={0}\">编辑模板</a>&nbsp;&nbsp;", dr["TemplatePath"].ToString()) + "</li>");
                        // The "use template" link passes the row's id and TemplatePath to the page
                        // script DefaultTemplate; Page_Load's action branch expects those same two
                        // values in its id and TemPath fields.
                        row.Append("<li>" + string.Format("<a href=\"javascript:DefaultTemplate({1},'{0}')\">使用模板</a>&nbsp;&nbsp;", dr["TemplatePath"].ToString(), dr["id"].ToString()) + "</li>");
                        row.Append("</ul><div>");
                        row.Append("</td>");
                        row.Append("</tr>");
                        row.Append("</table>");
                        row.Append("</td>");
                    }
                    // Wraps after each fourth card: when cout reaches 4, 8, 12 and so on, the
                    // current row is closed and a new one opened, so the grid is four cards wide.
                    if (cout%4==0)
                    {
                        row.Append("</tr><tr>");
                    }
                }
                row.Append("</tr>");
                row.Append("</table>");
            }
            // The data object is disposed only after the using block has closed its reader.
            dp.Dispose();
            dp = null;

          
            return row.ToString();
        }


        /// <summary>
        /// 模板列表
        /// </summary>
        /// <returns></returns>
        protected string DefaultGetList()
        {
            // Renders a card for every row whose IsDefault is "1", without the "use template"
            // link. Several such rows are stacked one after another, and if there are none the
            // result is an empty string.
            QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
            QuameLor.Common.WebPage.Table bll = new QuameLor.Common.WebPage.Table();
            ShopStyle st = new ShopStyle();
            DataByPage dp = st.GetList();
            StringBuilder row = new StringBuilder();
            using (SqlDataReader dr = dp.DataReader)
            {
                
                if (dr != null) while (dr.Read())
                {
                    if (dr["IsDefault"].ToString() == "1")
                    {
                        
                        row.Append("<table width=\"180\" bgcolor=\"#F5F5F5\" style=\"clear:both;\">");
                        row.Append("<tr>");
                        row.Append("<td style=\"border: 1px solid #999999;\" width=\"150\" align=\"Center\">");
                        row.Append(
                            string.Format(
                                "<a href=\"stencil_list.aspx?name={1}\"><img src=\"{0}\" border=\"0\"/></a>",
                               sp.PicHttp + dr["SampleMapPath"].ToString(), dr["TemplatePath"].ToString()));
                        row.Append(string.Format("<br><div><strong>{0}({1})</strong>", dr["Name"].ToString(), dr["Version"].ToString()));
                        row.Append("<ul>");
                        row.Append("<li>提供者：<a href=\"http://www.provider.example\" target=\"_blank\">示例科技</a></li>");
                        row.Append("<li>" +string.Format("<a href=\"stencil_list.aspx?name={0}\">编辑模板</a>&nbsp;&nbsp;", dr["TemplatePath"].ToString()) + "</li>");
                        row.Append("</ul><div>");
                        row.Append("</td>");
                        row.Append("</tr>");
                        row.Append("</table>");
                    }                    
                }          
            }
            dp.Dispose();
            dp = null;


            return row.ToString();
        }
        /// <summary>
        /// Makes the style with the given id the default by walking every style row: the matching
        /// row's IsDefault is set to 1 and every other row's to 0. "Ok" is written only when both
        /// the style update and the setting update report a non-zero result.
        /// </summary>
        private void SetTemplate(string Template, int id)
        {
            ShopStyle st = new ShopStyle();
            WebSetting wst = new WebSetting();
            DataByPage dp = st.GetList();
            using (SqlDataReader dr = dp.DataReader)
            {
                if (dr != null) while (dr.Read())
                {
                    // Ids are compared as text, so the row's id must print exactly as
                    // id.ToString() does.
                    if (dr["id"].ToString() == id.ToString())
                    {
                        if (st.Amend(id, "IsDefault", 1) != 0)
                        {
                            // Rebuilds a path whose first segment is "templates" from that literal
                            // and the rest from the first slash on; for example, "templates/blue"
                            // becomes "templates" + "/blue".
                            if (Template.Substring(0, Template.IndexOf("/")) == "templates")
                            {
                                Template = "templates" + Template.Substring(Template.IndexOf("/"), Template.Length - Template.IndexOf("/"));
                            }
                            // Stores the path in field tmplatepath of WebSetting record 1.
                            if (wst.Amend(1, "tmplatepath", Template) != 0)
                            {
                                Response.Write("Ok");
                            }
                        }
                    }
                    else
                    {
                        // Non-matching rows are cleared whether they come before or after the
                        // match, and the results of these updates are not checked.
                        st.Amend(Convert.ToInt32(dr["id"].ToString()), "IsDefault", 0);
                    }
                }
            }


        }
    }
}
