/*
 * Creates a random five-character code per request, stores it in session state for both login and
 * registration checks, then passes it to ImagesHelper to draw the image.
 */
using QuameLor.Common.Common;
using System.Web;
using System.Web.Services;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// 登录验证码图片
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]//设定 WebService 符合基本配置文件 1.1 标准。
    public class loginVerifyCodeImg : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// 生成登录验证码并输出验证码图片
        /// </summary>
        /// <param name="context"></param>
        public void ProcessRequest(HttpContext context)
        {
            // A negative expiry marks the response as already stale, so each request gets a fresh
            // code.
            context.Response.Expires = -1;
            ImagesHelper imagesHelper = new ImagesHelper();
            string checkCode = DEncryptHelper.GetRandWord(5);
            context.Session["loginCheckCode"] = checkCode;
            // Both keys share one code, so any new image replaces the pending login and
            // registration codes.
            context.Session["registerCheckCode"] = checkCode;
            imagesHelper.CreateCheckImage(checkCode); 

            imagesHelper = null;
        }
        public bool IsReusable
        {
            // Returning false means ASP.NET does not reuse this handler instance for later
            // requests.
            get { return false; }
        }
    }


    
}
