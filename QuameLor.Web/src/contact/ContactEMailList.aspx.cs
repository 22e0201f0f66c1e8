/*
 * Answers every request with a "feature under development" notice and a script that sends the top
 * window to the parent path after three seconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace QuameLor.Web.contact
{
    public class ContactEMailList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write("此项功能我们正在开发中...<script>setTimeout(function(){ top.location.href=\"../\"},3000);</script>");
        }
    }
}
