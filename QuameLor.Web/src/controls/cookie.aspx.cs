/*
 * Calls Substation.UpdateCityInfo on every load, then redirects the browser to default.aspx under
 * the configured DummyPaht prefix, so this page never renders content of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QuameLor.Web.UI;

namespace QuameLor.Web.controls
{
    public class cookie : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Substation.UpdateCityInfo();

            SysParameter sp = new QuameLor.Web.UI.SysParameter();
            Response.Redirect(sp.DummyPaht + "default.aspx");
        }
    }
}
