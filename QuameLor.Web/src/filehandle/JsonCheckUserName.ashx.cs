/*
 * Answers a validation request with plain text: either the literal "true" or a message saying why
 * the value was refused. When Optin is anything other than "g", the value is checked as a new
 * account name for registration. When Optin is "g", the value must already exist as a member
 * email. The response is ended after writing, so nothing else is added to the body.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using QuameLor.Web.UI;
using QuameLor.BLL.Member;
using QuameLor.Common.WebPage;
using QuameLor.Model.Member;

namespace QuameLor.Web.filehandle
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class JsonCheckUserName : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            SysParameter sp = new QuameLor.Web.UI.SysParameter();
            QuameLor.BLL.Member.MemberAccount mabll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.Model.Member.MemberAccount model = new QuameLor.Model.Member.MemberAccount();
            string sUserName = PageRequest.GetQueryString("UserName");
            string sOptin = PageRequest.GetQueryString("Optin");
            // Any Optin value other than "g", including an empty one, takes the username path.
            if (sOptin != "g")
            {
                // An empty UserName on this path writes nothing, so the caller gets an empty body
                // rather than "true".
                if (sUserName != string.Empty)
                {
                    // Checks run in order and stop at the first failure: registration closed, then
                    // the name found in ForbidUserId (a match anywhere inside that string counts),
                    // then the name already taken.
                    if (!sp.IsRegistered)
                    {
                        context.Response.Write("目前不允许用户注册");
                    }
                    else if (sp.ForbidUserId.IndexOf(sUserName) > -1)
                    {
                        context.Response.Write("禁止使用该账号");
                    }
                    else if (mabll.Exists(sUserName))
                    {
                        context.Response.Write("已经存在该账号");
                    }
                    else
                    {
                        context.Response.Write("true");
                    }
                }
            }
            else
            {
                // The email path has no empty check, so the raw value goes straight to ExistEmail.
                if (!mabll.ExistEmail(sUserName))
                {
                    context.Response.Write("Email地址不存在");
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
