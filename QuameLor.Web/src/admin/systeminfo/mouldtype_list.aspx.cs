/*
 * Lists template model types and, on a non-postback request with action=del and a positive id in
 * the query string, deletes that type before building the list. The list HTML comes entirely from
 * MouldType.GetList.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.systeminfo
{
    public partial class mouldtype_list : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!this.Page.IsPostBack)
            {
                MouldType bll = new MouldType();
                string action = PageRequest.GetQueryString("action");
                int deleteId=PageRequest.GetQueryInt("id");
                if(action.Equals("del") && deleteId>0)
                {
                    bll.Delete(deleteId);
                }
                this.Literal1.Text = bll.GetList();
                bll = null;
            }
        }
    }
}
