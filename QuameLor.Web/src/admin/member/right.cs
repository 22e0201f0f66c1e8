/*
 * Reads the Key value from the query string on the first request and exposes it, together with a
 * back link, to the page markup. The back link is the referring page, or the site address from
 * SysParameter when the browser sent no referrer. Key and Back both stay null when Key is missing
 * or empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Web.UI;

namespace QuameLor.Web.admin.member
{
    public class right : System.Web.UI.Page
    {

        /// <summary>
        /// 站点配置
        /// </summary>
        private SysParameter sp = new SysParameter();

        protected Label Label2;
        protected string Key;
        protected string Back;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["Key"]))
                {
                    Key = Request.QueryString["Key"].ToString();
                    Back = Request.UrlReferrer == null ? sp.SiteHttp : Request.UrlReferrer.ToString();
                }
            }
        }
    }
}
