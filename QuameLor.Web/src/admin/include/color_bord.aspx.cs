/*
 * Declares a page whose load handler is empty, so requests run no server-side logic.
 */
namespace QuameLor.Web.admin.include
{
    using Common.WebPage;
    using System;

    public partial class color_bord : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
