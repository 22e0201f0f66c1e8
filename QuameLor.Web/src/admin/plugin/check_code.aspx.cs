/*
 * On a first, non-postback request, makes a random five-character code, keeps it in
 * Session["CheckCode"] and passes it to ImagesHelper to draw as an image.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using System.Data.SqlClient;

namespace QuameLor.Web.admin.plugin
{
    public class check_code : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A negative expiry marks the response as already stale, so each load fetches a new
            // code.
            Response.Expires = -1;
            if (!this.Page.IsPostBack)
            {
                CreateCheckCode();
            }
        }

        /// <summary>
        /// 生成验证码
        /// </summary>
        private void CreateCheckCode()
        {
                ImagesHelper h = new ImagesHelper();
                string code = DEncryptHelper.GetRandWord(5);
                Session["CheckCode"] = code;
                h.CreateCheckImage(code);
                h = null;
        }

    }
}
