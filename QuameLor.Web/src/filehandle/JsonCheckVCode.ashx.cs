/*
 * Compares a VCode query-string value with the CheckCode value held in session and answers in
 * plain text: "true" on a match, a fixed error text otherwise. The comparison ignores case.
 */
using System;
using System.Web;
using System.Web.Services;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.filehandle
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class JsonCheckVCode : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string sVCode = PageRequest.GetQueryString("VCode");
            // With an empty VCode the check is skipped and the body stays empty.
            if (sVCode != string.Empty)
            {
                object checkCode = HttpContext.Current.Session["CheckCode"];
                // Both sides are uppercased, so "ab12" matches "AB12". A missing session value
                // counts as a mismatch.
                if (checkCode == null || !checkCode.ToString().ToUpper().Equals(sVCode.ToUpper()))
                {
                    context.Response.Write("验证码错误");
                }
                else
                {
                    context.Response.Write("true");
                }
            }
            context.Response.End();
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
