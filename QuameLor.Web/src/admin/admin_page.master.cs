using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Web.UI;
using QuameLor.Common;

namespace QuameLor.Web.admin
{
    public class admin_page : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected ContentPlaceHolder pagetitle;
        protected HtmlForm form1;
        protected ContentPlaceHolder pagesarch;
        protected ContentPlaceHolder workspace;
        protected Label lblCopyright;
        protected ContentPlaceHolder pageinfo;
        public SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                AdministrorManager.CheckAdmin();
                lblCopyright.Text = sp.WebRecord + "<br>" + sp.Copyright + " " + sp.Versions;
            }
        }
    }
}
