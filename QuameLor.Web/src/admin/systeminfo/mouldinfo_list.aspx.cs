/*
 * Lists mould records for the system admin area and deletes one when the query string asks for it.
 * On first load, Page_Load fills the mould type drop-down from mx_mouldtype. GetList then handles
 * any delete and puts the HTML from MouldInfo.GetList into Literal1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.systeminfo
{
    ///<summary>
    ///显示列表页面
    ///</summary>
    public partial class mouldinfo_list : Page
    {
        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                QuameLor.Common.WebPage.WebControl.SetDropDownList(this.w_d_MouldType, "id", "name", "mx_mouldtype", true);
                this.GetList();
            }
        }
        #endregion

        private void GetList()
        {
            int id = 0;
            string action = PageRequest.GetQueryString("action");
            id=PageRequest.GetQueryInt("id");
            QuameLor.BLL.SystemInfo.MouldInfo mouldinfo = new QuameLor.BLL.SystemInfo.MouldInfo();
            //删除指定ID号信息
            if (id>0&&action.Equals("del"))
            {
                // Runs only when action is "del" and id is positive. It runs before the list is
                // rebuilt, so the removed record is not shown.
                mouldinfo.Delete(id);
            }
            this.Literal1.Text=  mouldinfo.GetList();
            mouldinfo = null;
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // Rebuilds the list through GetList, including its delete check on the query string.
            GetList();
        }
    }
}
