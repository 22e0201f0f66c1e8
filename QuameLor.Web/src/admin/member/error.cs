/*
 * Error page that exposes Key from the query string and Back, the referring URL or sp.SiteHttp,
 * for the markup to show.
 */
#region
using System;
#endregion

namespace QuameLor.Web.admin.member
{
    public class error : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label2;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected string Key;
        protected string Back;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both fields stay null on a postback or when Key is missing or empty.
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["Key"]))
            {
                Key = Request.QueryString["Key"].ToString();
                // With no referrer, such as a typed address, Back falls back to sp.SiteHttp.
                Back = (Request.UrlReferrer == null) ? sp.SiteHttp : Request.UrlReferrer.ToString();
            }
        }
    }
}
