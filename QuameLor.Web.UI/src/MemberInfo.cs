/*
 * Reads the member login from session state. Both getters return their "not signed in" value, 0 or
 * null, instead of throwing when the request has no session or the key is absent.
 */
using System;
using System.Web;
using System.Web.SessionState;
using QuameLor.Common.Common;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 当前登录的会员（登录时写入 Session["MemberID"]、Session["MemberName"]）
    /// </summary>
    public static class MemberInfo
    {
        /// <summary>
        /// 会员编号，未登录时为 0
        /// </summary>
        public static int GetMemeberId()
        {
            HttpSessionState session = HttpContext.Current.Session;
            if (session == null || session["MemberID"] == null) return 0;
            // The stored value goes through ToString and StringHelper.StringToInt, so it may be
            // kept either as a number or as a string.
            return StringHelper.StringToInt(session["MemberID"].ToString());
        }

        /// <summary>
        /// 会员账号，未登录时为 null
        /// </summary>
        public static string GetMemeberName()
        {
            HttpSessionState session = HttpContext.Current.Session;
            if (session == null || session["MemberName"] == null) return null;
            return session["MemberName"].ToString();
        }
    }
}
