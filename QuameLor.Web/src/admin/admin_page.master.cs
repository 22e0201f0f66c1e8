/*
 * Master page for the admin pages: it runs the admin check in Page_Init and fills the footer on
 * the first request from SysParameter.
 */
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
        protected void Page_Init(object sender, EventArgs e)
        {
            //每个请求（包括回发）在页面处理之前检查管理员登录
            AdministrorManager.CheckAdmin();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Set only on the first load; on postbacks the label keeps this text through view
                // state. The Label writes Text as raw HTML, so the "<br>" becomes a line break.
                lblCopyright.Text = sp.WebRecord + "<br>" + sp.Copyright + " " + sp.Versions;
            }
        }
    }
}
