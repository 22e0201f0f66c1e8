/*
 * Landing redirect: a non-empty source query value is stored in the asFrom cookie for 365 days.
 * The visitor is then sent to the url query value, or to the site root when IsLocalUrl rejects it.
 */
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace QuameLor.Web.websource
{
    public partial class websource : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string url = StringHelper.InputTexts(PageRequest.GetQueryString("url"));
                string source = StringHelper.InputTexts(PageRequest.GetQueryString("source"));
                if (source != "")
                {
                    HttpContext.Current.Response.Cookies["asFrom"].Value = source;
                    HttpContext.Current.Response.Cookies["asFrom"].Expires = DateTime.Now.AddDays(365);
                }
                if (!IsLocalUrl(url))
                {
                    url = "~/";
                }
                Response.Redirect(url);
            }
        }

        private bool IsLocalUrl(string url)
        {
            if (url == null)
                return false;
            string trimmed = url.Trim();
            // Inputs that start with // or a backslash can be read by browsers as pointing to
            // another host, so they are refused before the relative check.
            if (trimmed.StartsWith("//") || trimmed.StartsWith("\\") || trimmed.StartsWith("/\\"))
                return false;
            Uri target;
            if (Uri.TryCreate(trimmed, UriKind.Relative, out target))
                return true;
            // An absolute URL passes only with an http or https scheme and a host equal to the
            // current request's host, compared case-insensitively.
            if (Uri.TryCreate(trimmed, UriKind.Absolute, out target))
            {
                return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }
    }
}
