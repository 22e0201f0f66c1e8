/*
 * Page whose Page_Load is empty, so requests render only the page markup.
 */
using System;

namespace QuameLor.Web.admin.include
{
    public class productclass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
