/*
 * Mirrors forum login and logout notifications into this site's member session, and pulls forum
 * content from the forum's REST service for the home page template. ProcessRequest acts only while
 * the BBS is switched on and an application named "QuameLor-Forum-DNT" is configured. On "logout"
 * it expires the request's cookies and clears the six Member* session keys. On a correctly signed
 * "login" it updates the local member record and fills those same keys. The static
 * ShowForumContent makes chained REST calls (index list, then topics per forum, then author
 * details) and assigns the parsed lists to a template view. The two XML writer methods wrap a
 * fragment in a response or error_response element and end the response.
 */
using System;
using System.Web;
using System.Web.Services;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using System.Xml;
using System.Collections.Generic;
using Discuz.Toolkit;

namespace QuameLor.Web.filehandle
{
    /// <summary>
    /// Forum_DNT 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Forum_DNT : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Created with the handler instance. Because IsReusable returns false, each request gets a
        /// new handler and so a new SysParameter instance.
        /// </summary>
        QuameLor.Web.UI.SysParameter sp = new Web.UI.SysParameter();

   
        /// <summary>
        /// Never writes a body: every path leaves an empty text/plain response. If several
        /// configured applications carry the matching name, the action runs once for each of them.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // With the BBS switched off, nothing else happens: no cookies are touched and the
            // session is left unchanged.
            if (!sp.IsOpenBBS)
                return;

            // Every exception below, from the member lookup, signature check, update or session
            // writes, is swallowed here, so the caller sees the same empty response either way.
            try
            {
                if (sp.ConfigApplicationInfoCollection.Count > 0)
                {
                    foreach (QuameLor.Web.UI.ApplicationInfo a in sp.ConfigApplicationInfoCollection)
                    {
                        // Only an exact, case-sensitive match on the application name is handled;
                        // every other configured application is skipped.
                        if (a.AppName != "QuameLor-Forum-DNT")
                            continue;

                            string action = PageRequest.GetString("action");
                            int upuid = PageRequest.GetInt("uid");
                            // user_name is the key used to look up the local member in the login
                            // branch.
                            string upUserName = PageRequest.GetString("user_name");

                            // The logout branch does not read sig or user_name. It acts only on
                            // the cookies sent with this request and on the current session.
                            if (action == "logout")
                            {
                                // Names to keep are tested with string.Contains against this one
                                // comma-joined string, so it is a substring test. A cookie named
                                // "Admin" is kept because it occurs inside "AdminId", and so is
                                // "Name" because it occurs inside "AdminName".
                                string isdelete = "quamelorViewedProductHistory,AdminId,AdminName,AdminPowerType";
                                List<string> listCookieName = new List<string>();
                                // Cookie names are copied into a list first, and only then are
                                // response cookies appended in the second loop.
                                foreach (string key in HttpContext.Current.Request.Cookies)
                                {
                                    string allcookiename = key;
                                    listCookieName.Add(allcookiename);
                                }
                                foreach (string cookiename in listCookieName)
                                {
                                    string okcookiename = cookiename;
                                    if (!isdelete.Contains(okcookiename))
                                    {
                                        // A replacement cookie with the same name, no values and
                                        // an expiry one year back tells the browser to drop its
                                        // copy. It uses the default path and domain, so it only
                                        // replaces cookies that were set with those same defaults.
                                        HttpCookie hc = new HttpCookie(okcookiename);
                                        hc.Values.Clear();
                                        hc.Expires = DateTime.Now.AddYears(-1);
                                        HttpContext.Current.Response.AppendCookie(hc);
                                    }
                                }
                                // These are the same six keys the login branch fills. Nulling them
                                // is what signs the member out on this site.
                                context.Session["MemberID"] = null;
                                context.Session["MemberName"] = null;
                                context.Session["MemberEmail"] = null;
                                context.Session["MemberType"] = null;
                                context.Session["MemberGroup"] = null;
                                context.Session["MemberPoints"] = null;
                            }
                            else
                            {
                                // The member is found by the forum-supplied user name. If none is
                                // found, model is null and the request ends with no change.
                                QuameLor.BLL.Member.MemberAccount bll = new BLL.Member.MemberAccount();
                                QuameLor.Model.Member.MemberAccount model = bll.GetModel(upUserName);
                                //论坛的通知须带有用该应用密钥算出的签名 sig
                                Dictionary<string, string> signedParams = new Dictionary<string, string>();
                                // The signed set is every query-string pair except sig itself.
                                // Keys are null for bare values such as "?x" with no '=', and
                                // those are skipped because a null key cannot go into the
                                // dictionary.
                                foreach (string key in context.Request.QueryString.AllKeys)
                                    if (key != null && key != "sig") signedParams[key] = context.Request.QueryString[key];
                                // The signature is recomputed from those pairs and the
                                // application's secret, then compared as an exact string with the
                                // sig sent. A mismatch does nothing silently.
                                if(model != null && PageRequest.GetString("sig") == Common.Common.DEncryptHelper.GetSignature(signedParams, a.Secret, true))
                                {
                                    // Only "login" has a case. Any other action that passes the
                                    // signature check falls through with no effect.
                                    switch (action)
                                        {
                                            case "login":
                                                model.PassWord = string.Empty;
                                                // Each login adds one to Points and one to
                                                // LoginTimes, so Points goes from 10 to 11 and
                                                // LoginTimes from 4 to 5.
                                                model.Points = model.Points + 1 ;
                                                model.LastLoginDate = DateTime.Now;
                                                model.LastLoginIP = context.Request.UserHostAddress;
                                                model.LoginTimes = model.LoginTimes + 1;
                                                model.UID = model.UID;
                                                // FromWhere is overwritten only when an asFrom
                                                // cookie is present; otherwise the stored value is
                                                // kept.
                                                if (context.Request.Cookies["asFrom"] != null)
                                                {
                                                    model.FromWhere = context.Request.Cookies["asFrom"].Value;
                                                }
                                                // The record is saved before the session is filled,
                                                // so MemberPoints below carries the incremented
                                                // value.
                                                bll.Update(model);
                                                context.Session["MemberID"] = model.UID.ToString();
                                                context.Session["MemberName"] = model.UserId;
                                                context.Session["MemberEmail"] = model.Email;
                                                context.Session["MemberType"] = model.UserType;
                                                context.Session["MemberGroup"] = model.UserGroup;
                                                context.Session["MemberPoints"] = model.Points;
                                                //加密验证cookie
                                                Global.ProcessCookie(context.Session["MemberID"].ToString(), context.Session["MemberName"].ToString());
                                                // If model.UserId is null, the MemberName value
                                                // above is null and its ToString call throws. The
                                                // outer catch swallows that after the session keys
                                                // have already been set.
                                                break;
                                        }
                                    }
                                }
                    }
                }
            }
            catch
            {
            }

        }


        #region 从BBS返回相应信息
        /// <summary>
        /// Builds an XML declaration with the caller's encoding and wraps the fragment in a
        /// response element. The fragment is inserted as is, with no escaping, so it must already
        /// be well-formed XML. Response.End stops any further output for the request.
        /// </summary>
        public void CheckAndResponseXML(string response, string encoding, HttpContext context)
        {
            context.Response.ContentType = "text/xml";
            string xmlhead = "<?xml version=\"1.0\" encoding=\"" + encoding + "\"?>\r\n";
            xmlhead = xmlhead + "<response>" + response + "</response>";
            context.Response.Write(xmlhead);
            context.Response.End();
        }
        #endregion

        #region 从BBS返回相应信息错误
        /// <summary>
        /// Same shape as CheckAndResponseXML, but the fragment is wrapped in an error_response
        /// element.
        /// </summary>
        public void CheckAndResponseErrorXML(string error_response, string encoding, HttpContext context)
        {


            context.Response.ContentType = "text/xml";
            string xmlhead = "<?xml version=\"1.0\" encoding=\"" + encoding + "\"?>\r\n";
            xmlhead = xmlhead + "<error_response>" + error_response + "</error_response>";
            context.Response.Write(xmlhead);
            context.Response.End();
        }
        #endregion

        #region 显示论坛首页的内容
        /// <summary>
        /// 显示论坛首页的内容
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="tpl"></param>
        public static void ShowForumContent(QuameLor.Web.UI.SysParameter sp, ref YZS.ViewEngine.TplView tpl)
        {
            // ShowForumContent: when the BBS is off, it returns before assigning anything, so the
            // template receives none of the DNT* values.
            if (!sp.IsOpenBBS)
                return;
            // These three lists collect results across all matching applications. They are
            // assigned after the outer catch, so anything parsed before a failure still reaches
            // the template.
            List<IndexForum> ifs = new List<IndexForum>();
            List<ForumTopic> fts = new List<ForumTopic>();
            List<User> Users = new List<User>();
            try
            {
                if (sp.ConfigApplicationInfoCollection.Count > 0)
                {
                    foreach (QuameLor.Web.UI.ApplicationInfo a in sp.ConfigApplicationInfoCollection)
                    {
                        if (a.AppName != "QuameLor-Forum-DNT")
                            continue;
                        XmlDocument doc = new XmlDocument();
                        string path = HttpContext.Current.Server.MapPath("~/Forum.DNT/config/general.config");
                        // Load throws if general.config is missing or malformed. The outer catch
                        // then ends all processing, and the lists are assigned empty.
                        doc.Load(path);
                        XmlNode xn = doc.SelectSingleNode("//Passwordkey");
                        string Passwordkey = xn == null ? string.Empty : xn.InnerText;
                        XmlNode cookieDomain = doc.SelectSingleNode("//CookieDomain");
                        string Domain = cookieDomain == null ? string.Empty : cookieDomain.InnerText;
                        string uid = HttpContext.Current.Session["MemberID"] == null ? string.Empty : HttpContext.Current.Session["MemberID"].ToString();
                        string username = HttpContext.Current.Session["MemberName"] == null ? string.Empty : HttpContext.Current.Session["MemberName"].ToString();


                        Dictionary<string, string> parameters = new Dictionary<string, string>();
                        parameters["api_key"] = a.APIKey;
                        // call_id is taken from DateTime.Now.Ticks, so each request built here
                        // carries a different value.
                        parameters["call_id"] = DateTime.Now.Ticks.ToString();
                        parameters["format"] = "XML";
                        parameters["method"] = "forums.getIndexList";
                        // sig is computed over the four entries above and only then added, so it
                        // is not part of its own input.
                        parameters["sig"] = Common.Common.DEncryptHelper.GetSignature(parameters, a.Secret, true);

                        // The same helper, called with different arguments, produces the query
                        // string appended to restserver.aspx. It runs after sig is added, so sig
                        // travels in the URL.
                        path = sp.BbsPath.TrimEnd('/') + "/services/restserver.aspx?" + Common.Common.DEncryptHelper.GetSignature(parameters, "", false);

                        doc = new XmlDocument();
                        // XmlDocument.Load with a URL fetches the response synchronously. A
                        // network or parse error goes to the outer catch and stops processing of
                        // any further applications.
                        doc.Load(path);
                        XmlNodeList nodeList = doc.DocumentElement.ChildNodes;
                        if (nodeList.Count == 0)
                            continue;   //如果无一结果，则跳过

                        // There are two response shapes. When the root's children are forum
                        // elements, each one is a forum. When the first child is fid, the root
                        // itself holds a single forum's fields and no topics are fetched for it.
                        if (nodeList[0].Name != "forum")
                        {
                            if (nodeList[0].Name == "fid")
                            {
                                IndexForum ift = new IndexForum();
                                // Fields are read by child position: 0 fid, 1 url, 2 topics, 3
                                // current topics, 4 posts, 15 parent id, 19 name, 20 status. Fewer
                                // than 21 children throws here, and the outer catch handles it.
                                ift.Fid = Convert.ToInt32(nodeList[0].InnerText);
                                ift.Url = nodeList[1].InnerText;
                                ift.Topics = Convert.ToInt32(nodeList[2].InnerText);
                                ift.CurTopics = Convert.ToInt32(nodeList[3].InnerText);
                                ift.Posts = Convert.ToInt32(nodeList[4].InnerText);
                                ift.ParentId = Convert.ToInt32(nodeList[15].InnerText);
                                ift.Name = nodeList[19].InnerText;
                                ift.Status = Convert.ToInt32(nodeList[20].InnerText);
                                ifs.Add(ift);
                                List<ForumTopic> f = new List<ForumTopic>();

                            }
                        }
                        else
                        {
                            string temp = string.Empty;
                            // Each forum has its own try/catch, so a malformed forum element skips
                            // only that forum. Because it was already added to ifs, a failure
                            // during its topic fetch still leaves it listed.
                            foreach (XmlNode n in nodeList)
                            {
                                IndexForum ift = new IndexForum();
                                try
                                {
                                    ift.Fid = Convert.ToInt32(n.ChildNodes[0].InnerText);
                                    ift.Url = n.ChildNodes[1].InnerText;
                                    ift.Topics = Convert.ToInt32(n.ChildNodes[2].InnerText);
                                    ift.CurTopics = Convert.ToInt32(n.ChildNodes[3].InnerText);
                                    ift.Posts = Convert.ToInt32(n.ChildNodes[4].InnerText);
                                    ift.ParentId = Convert.ToInt32(n.ChildNodes[15].InnerText);
                                    ift.Name = n.ChildNodes[19].InnerText;
                                    ift.Status = Convert.ToInt32(n.ChildNodes[20].InnerText);
                                    ifs.Add(ift);
                                    List<ForumTopic> f = new List<ForumTopic>();

                                    // Topics are requested only for forums reporting more than
                                    // zero topics: the first page of 10, with this site's session
                                    // ID as session_key.
                                    if (ift.Topics > 0)
                                    {
                                        parameters = new Dictionary<string, string>();
                                        parameters["api_key"] = a.APIKey;
                                        parameters["call_id"] = DateTime.Now.Ticks.ToString();
                                        parameters["fid"] = ift.Fid.ToString();
                                        parameters["format"] = "XML";
                                        parameters["method"] = "topics.getList";
                                        parameters["page_index"] = "1";
                                        parameters["page_size"] = "10";
                                        parameters["session_key"] = HttpContext.Current.Session.SessionID;
                                        parameters["sig"] = Common.Common.DEncryptHelper.GetSignature(parameters, a.Secret, true);

                                        path = sp.BbsPath.TrimEnd('/') + "/services/restserver.aspx?" + Common.Common.DEncryptHelper.GetSignature(parameters, "", false);


                                        XmlDocument doctopic = new XmlDocument();
                                        doctopic.Load(path);
                                        XmlNodeList noditopic = doctopic.DocumentElement.ChildNodes;
                                        // This continue moves to the next forum. It skips the
                                        // assignment of the topic list below, so a forum with an
                                        // empty topic response gets no DNTIndexForum_{fid} value.
                                        if (noditopic.Count == 0)
                                            continue;
                                        else
                                        {
                                            // A topic response is a count element followed by
                                            // topic elements. For forum 5, the count goes to
                                            // "DNTIndexForum_5_count" and its topics to
                                            // "DNTIndexForum_5". If only a count is present, the
                                            // else branch assigns just the count.
                                            if (noditopic.Count > 1 && noditopic[1].Name == "topic")
                                            {
                                                    foreach (XmlNode nn in noditopic)
                                                    {
                                                        try
                                                        {
                                                            if (nn.Name == "count")
                                                                tpl.Assign("DNTIndexForum_" + ift.Fid + "_count", Convert.ToInt32(nn.InnerText));
                                                            else if (nn.Name == "topic")
                                                            {
                                                                ForumTopic fut = new ForumTopic();
                                                                // Topic fields are read by position 0 to 8. A topic
                                                                // that fails to parse is skipped by the inner catch
                                                                // and does not stop its siblings.
                                                                fut.TopicId = Convert.ToInt32(nn.ChildNodes[0].InnerText);
                                                                fut.Url = nn.ChildNodes[1].InnerText;
                                                                fut.Title = nn.ChildNodes[2].InnerText;
                                                                fut.Author = nn.ChildNodes[3].InnerText;
                                                                fut.AuthorId = Convert.ToInt32(nn.ChildNodes[4].InnerText);
                                                                fut.ReplyCount = Convert.ToInt32(nn.ChildNodes[5].InnerText);
                                                                fut.ViewCount = Convert.ToInt32(nn.ChildNodes[6].InnerText);
                                                                fut.LastPostTime = nn.ChildNodes[7].InnerText;
                                                                fut.LastPosterId = Convert.ToInt32(nn.ChildNodes[8].InnerText);
                                                                fts.Add(fut);
                                                                f.Add(fut);
                                                                // Author ids pile up across all forums with
                                                                // duplicates kept, for example "12,7,12,". The
                                                                // trailing comma is removed when the list is sent as
                                                                // uids.
                                                                temp = temp + fut.AuthorId + ",";
                                                            }
                                                        }
                                                        catch { }

                                                    }
                                                }
                                            else if (noditopic[0].Name == "count")
                                                tpl.Assign("DNTIndexForum_" + ift.Fid + "_count", Convert.ToInt32(noditopic[0].InnerText));
                                        }
                                    }

                                    tpl.Assign("DNTIndexForum_" + ift.Fid, f);
                                }
                                catch { }
                            }
                            // The user lookup runs only if at least one topic was parsed, because
                            // only then is temp non-empty.
                            if (temp != string.Empty)
                            {
                                parameters = new Dictionary<string, string>();
                                parameters["api_key"] = a.APIKey;
                                parameters["call_id"] = DateTime.Now.Ticks.ToString();
                                // Parsing below reads children by position, not by name, so it
                                // depends on the order in which the service returns fields, not on
                                // the order listed here.
                                parameters["fields"] = "access_masks,admin_id,birthday,credits,digest_post_count,email";
                                parameters["fields"] += ",ext_groupids,gender,group_id,invisible,join_date";
                                parameters["fields"] += ",last_ip,last_post,last_post_id,last_post_title,last_visit";
                                parameters["fields"] += ",has_new_pm,new_pm_count,nick_name,online_state,online_time,post_count,space_id,template_id";
                                parameters["fields"] += ",uid,user_name,avatar,location,real_name";
                                parameters["format"] = "XML";
                                parameters["method"] = "users.getInfo";
                                parameters["uids"] = temp.TrimEnd(',');
                                parameters["sig"] = Common.Common.DEncryptHelper.GetSignature(parameters, a.Secret, true);

                                path = sp.BbsPath.TrimEnd('/') + "/services/restserver.aspx?" + Common.Common.DEncryptHelper.GetSignature(parameters, "", false);
                                doc = new XmlDocument();
                                doc.Load(path);


                                nodeList = doc.DocumentElement.ChildNodes;
                                // Users are parsed only when the second child is a user element.
                                // The first child, if it is users_getInfo_response, is taken to
                                // mean there are no results, and the count is set to 0.
                                if (nodeList.Count > 1 && nodeList[1].Name == "user")
                                {
                                    foreach (XmlNode n in nodeList)
                                    {
                                        try
                                        {
                                            if (n.Name == "user")
                                            {
                                                User u = new User();
                                                // Positions 0 to 28 map to the User properties in
                                                // order. A user element with fewer children throws
                                                // and is skipped by the catch below.
                                                u.UId = Convert.ToInt32(n.ChildNodes[0].InnerText);
                                                u.UserName = n.ChildNodes[1].InnerText;

                                                u.NickName = n.ChildNodes[2].InnerText;
                                                u.SpaceId = Convert.ToInt32(n.ChildNodes[3].InnerText);
                                                u.Gender = Convert.ToInt32(n.ChildNodes[4].InnerText);
                                                u.Adminid = Convert.ToInt32(n.ChildNodes[5].InnerText);
                                                u.GroupId = Convert.ToInt32(n.ChildNodes[6].InnerText);
                                                u.ExtGroupids = n.ChildNodes[7].InnerText;
                                                u.JoinDate = n.ChildNodes[8].InnerText;
                                                u.LastIp = n.ChildNodes[9].InnerText;
                                                u.LastVisit = n.ChildNodes[10].InnerText;
                                                u.LastPost = n.ChildNodes[11].InnerText;
                                                u.LastPostid = Convert.ToInt32(n.ChildNodes[12].InnerText);
                                                u.LastPostTitle = n.ChildNodes[13].InnerText;
                                                u.Posts = Convert.ToInt32(n.ChildNodes[14].InnerText);
                                                u.DigestPosts = Convert.ToInt32(n.ChildNodes[15].InnerText);
                                                u.OnlineTime = Convert.ToInt32(n.ChildNodes[16].InnerText);
                                                u.Credits = Convert.ToInt32(n.ChildNodes[17].InnerText);
                                                u.Email = n.ChildNodes[18].InnerText;
                                                u.Birthday = n.ChildNodes[19].InnerText;
                                                u.Templateid = Convert.ToInt32(n.ChildNodes[20].InnerText);
                                                u.Invisible = Convert.ToInt32(n.ChildNodes[21].InnerText);
                                                u.NewPm = Convert.ToInt32(n.ChildNodes[22].InnerText);
                                                u.NewPmCount = Convert.ToInt32(n.ChildNodes[23].InnerText);
                                                u.AccessMasks = Convert.ToInt32(n.ChildNodes[24].InnerText);
                                                u.OnlineState = Convert.ToInt32(n.ChildNodes[25].InnerText);
                                                u.Location = (n.ChildNodes[26].InnerText);
                                                u.Avatar = (n.ChildNodes[27].InnerText);

                                                u.RealName = n.ChildNodes[28].InnerText;

                                                // Users with a nonzero Adminid are left out of both
                                                // the list and the count.
                                                if (u.Adminid != 0)
                                                    continue;
                                                Users.Add(u);

                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // The count is the number of non-admin users parsed, not the
                                    // number of ids requested. Duplicate author ids may or may not
                                    // produce repeated entries, depending on the service's reply.
                                    tpl.Assign("DNTForumUsers_count", Users.Count);
                                }
                                else if (nodeList.Count > 0 && nodeList[0].Name == "users_getInfo_response")
                                    tpl.Assign("DNTForumUsers_count", 0);
                            }
                        }
                    }
                }
            }
            catch { }
            // These three assignments run in every case once the BBS check has passed, even after
            // an exception, so the template always receives the three lists (possibly empty).
            tpl.Assign("DNTIndexForums", ifs);
            tpl.Assign("DNTForumTopics", fts);
            tpl.Assign("DNTForumUsers", Users);
        }
        #endregion


        /// <summary>
        /// Returning false stops ASP.NET from pooling the handler, so the per-instance SysParameter
        /// field is never shared between requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

    }
}
