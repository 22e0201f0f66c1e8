/*
 * Writes whatever GetChidNode returns for the parentid query value directly as the response body.
 */
namespace QuameLor.Web.admin.plugin
{
    using QuameLor.BLL.SystemInfo;
    using QuameLor.Common.WebPage;
    using System;

    public class getcity : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                QuameLor.BLL.SystemInfo.Provinces bll = new QuameLor.BLL.SystemInfo.Provinces();
                int parentId = PageRequest.GetQueryInt("parentid");
                // A negative parentid is raised to 0 before the lookup.
                if (parentId < 0)
                {
                    parentId = 0;
                }
                Response.Write(bll.GetChidNode(parentId.ToString()));
            }
        }
    }
}
