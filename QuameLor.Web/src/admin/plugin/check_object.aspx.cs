/*
 * Reports whether the server can create a COM component named by the objName query string, and
 * writes the HTML-encoded name followed by a green or red status label.
 */
namespace QuameLor.Web.admin.plugin {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using QuameLor.Common.WebPage;

    public class check_object : System.Web.UI.Page {
        protected void Page_Load (object sender, EventArgs e) {
            if (!this.Page.IsPostBack) {
                string strobjName = PageRequest.GetQueryString("objName");
                Response.Write(HttpUtility.HtmlEncode(strobjName) + "组件" + CreateObject(strobjName));
            }
        }

        /// <summary>
        /// 检测组件
        /// </summary>
        /// <param name="objName">组件名称</param>
        private string CreateObject (string objName) {
            try {
                // Success of the creation alone decides the result. The instance is dropped at
                // once, and any exception, whatever its cause, gives the red label.
                Object obj = Server.CreateObject(objName);
                obj = null;
                return "<font color='Green'>已安装</font>";
            } catch (Exception) {
                return "<font color='Red'>未安装</font>";
            }
        }
    }
}
