<%@ Page Language="C#" EnableSessionState="false" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="System.Security" %>
<%@ Import Namespace="System.Xml" %>
<%@ Import Namespace="QuameLor.Common.Common" %>
<%--
  Stand-in of the forum's REST server (Discuz!NT, a separate program that these machines do not have), written for
  QuameLor: ~/Forum.DNT/services/restserver.aspx. It answers only the five methods the site calls, in the shapes their
  callers read (filehandle/userregform.ashx.cs, loginform.ashx.cs, Forum_DNT.ashx.cs):
    auth.register        <auth_register_response>uid</...>, or <error_response><error_msg>...</error_msg></...>
    auth.encodePassword  <auth_encodePassword_response>the password DES-encoded with general.config's Passwordkey</...>
    forums.getIndexList  <forums_getIndexList_response><forum>21 children: fid, url, topics, ..., parent_id (15), ..., name (19), status (20)</forum>...
    topics.getList       <topics_getList_response><count/><topic>tid, url, title, author, author_id, reply_count, view_count, last_post_time, last_poster_id</topic>...
    users.getInfo        <users_getInfo_response><count/><user>uid, user_name, nick_name, ... (the order Forum_DNT reads)</user>...
  Users, boards and topics live in the forum's database that DNT.config names (Dbconnectstring, Tableprefix): the tables
  users, forums and topics, created when missing. No forum pages are here; the urls it answers point where they would be.
--%>
<script runat="server">
    string prefix;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.ContentType = "text/xml";
        XmlDocument config = new XmlDocument();
        config.Load(Server.MapPath("~/Forum.DNT/DNT.config"));
        prefix = config.SelectSingleNode("//Tableprefix").InnerText;
        using (SqlConnection conn = new SqlConnection(config.SelectSingleNode("//Dbconnectstring").InnerText))
        {
            conn.Open();
            Query(conn, "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + prefix + "users') " +
                "CREATE TABLE [" + prefix + "users] ([uid] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [username] nvarchar(20) NOT NULL, [nickname] nvarchar(20) NOT NULL DEFAULT '', " +
                "[password] char(32) NOT NULL, [email] varchar(50) NOT NULL DEFAULT '', [gender] int NOT NULL DEFAULT 0, [adminid] int NOT NULL DEFAULT 0, " +
                "[groupid] int NOT NULL DEFAULT 10, [joindate] datetime NOT NULL DEFAULT getdate(), [regip] varchar(15) NOT NULL DEFAULT '', [credits] int NOT NULL DEFAULT 0) " +
                "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + prefix + "forums') " +
                "CREATE TABLE [" + prefix + "forums] ([fid] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [parentid] int NOT NULL DEFAULT 0, [name] nvarchar(50) NOT NULL, " +
                "[description] nvarchar(500) NOT NULL DEFAULT '', [displayorder] int NOT NULL DEFAULT 0, [status] int NOT NULL DEFAULT 1) " +
                "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + prefix + "topics') " +
                "CREATE TABLE [" + prefix + "topics] ([tid] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [fid] int NOT NULL, [title] nvarchar(80) NOT NULL, " +
                "[poster] nvarchar(20) NOT NULL DEFAULT '', [posterid] int NOT NULL DEFAULT 0, [postdatetime] datetime NOT NULL DEFAULT getdate(), " +
                "[lastpost] datetime NOT NULL DEFAULT getdate(), [lastposter] nvarchar(20) NOT NULL DEFAULT '', [lastposterid] int NOT NULL DEFAULT 0, " +
                "[views] int NOT NULL DEFAULT 0, [replies] int NOT NULL DEFAULT 0)");

            XmlDocument doc = new XmlDocument();
            string method = Request.QueryString["method"] ?? string.Empty;
            XmlElement root = doc.CreateElement(method.Replace('.', '_') + "_response");
            doc.AppendChild(root);
            string forumUrl = Request.Url.GetLeftPart(UriPartial.Authority) + ResolveUrl("~/Forum.DNT/");
            switch (method)
            {
                case "auth.register":
                    string userName = Request.QueryString["user_name"];
                    if (Query(conn, "SELECT uid FROM [" + prefix + "users] WHERE username=@username", "@username", userName).Rows.Count > 0)
                    {
                        Error("用户名已存在");
                        return;
                    }
                    root.InnerText = Query(conn, "INSERT INTO [" + prefix + "users] (username, password, email, regip) VALUES (@username, @password, @email, @regip); SELECT SCOPE_IDENTITY()",
                        "@username", userName, "@password", DEncryptHelper.MD5(Request.QueryString["password"] ?? string.Empty),
                        "@email", Request.QueryString["email"] ?? string.Empty, "@regip", Request.UserHostAddress).Rows[0][0].ToString();
                    break;
                case "auth.encodePassword":
                    XmlDocument general = new XmlDocument();
                    general.Load(Server.MapPath("~/Forum.DNT/config/general.config"));
                    XmlNode key = general.SelectSingleNode("//Passwordkey");
                    root.InnerText = DEncryptHelper.Encrypt(Request.QueryString["password"] ?? string.Empty, key == null ? string.Empty : key.InnerText);
                    break;
                case "forums.getIndexList":
                    DataTable forums = Query(conn, "SELECT * FROM [" + prefix + "forums] ORDER BY displayorder, fid");
                    DataTable all = Query(conn, "SELECT * FROM [" + prefix + "topics] ORDER BY lastpost DESC");
                    foreach (DataRow f in forums.Rows)
                    {
                        DataRow[] topics = all.Select("fid=" + f["fid"]);
                        DataRow last = topics.Length > 0 ? topics[0] : null;
                        int posts = 0, today = 0;
                        foreach (DataRow t in topics)
                        {
                            posts += Convert.ToInt32(t["replies"]) + 1;
                            if (Convert.ToDateTime(t["postdatetime"]).Date == DateTime.Today) today++;
                        }
                        Add(root, "forum", "fid", f["fid"], "url", forumUrl + "showforum-" + f["fid"] + ".aspx", "topics", topics.Length, "cur_topics", topics.Length,
                            "posts", posts, "today_posts", today, "last_post", last == null ? "" : last["lastpost"], "last_poster", last == null ? "" : last["lastposter"],
                            "last_post_id", last == null ? 0 : last["tid"], "last_post_title", last == null ? "" : last["title"],
                            "last_poster_id", last == null ? 0 : last["lastposterid"], "display_order", f["displayorder"],
                            "layer", Convert.ToInt32(f["parentid"]) == 0 ? 0 : 1, "sub_forum_count", forums.Select("parentid=" + f["fid"]).Length,
                            "description", f["description"], "parent_id", f["parentid"], "moderators", "", "icon", "", "rules", "", "name", f["name"], "status", f["status"]);
                    }
                    break;
                case "topics.getList":
                    DataTable list = Query(conn, "SELECT * FROM [" + prefix + "topics] WHERE fid=@fid ORDER BY lastpost DESC", "@fid", Convert.ToInt32(Request.QueryString["fid"]));
                    int size = Convert.ToInt32(Request.QueryString["page_size"] ?? "10"), index = Convert.ToInt32(Request.QueryString["page_index"] ?? "1");
                    Add(root, "count", list.Rows.Count);
                    for (int i = (index - 1) * size; i < list.Rows.Count && i < index * size; i++)
                    {
                        DataRow t = list.Rows[i];
                        Add(root, "topic", "tid", t["tid"], "url", forumUrl + "showtopic-" + t["tid"] + ".aspx", "title", t["title"], "author", t["poster"],
                            "author_id", t["posterid"], "reply_count", t["replies"], "view_count", t["views"], "last_post_time", t["lastpost"], "last_poster_id", t["lastposterid"]);
                    }
                    break;
                case "users.getInfo":
                    List<string> uids = new List<string>();
                    foreach (string uid in (Request.QueryString["uids"] ?? string.Empty).Split(','))
                        uids.Add(Convert.ToInt32(uid).ToString());
                    DataTable users = Query(conn, "SELECT * FROM [" + prefix + "users] WHERE uid IN (" + string.Join(",", uids) + ")");
                    Add(root, "count", users.Rows.Count);
                    foreach (DataRow u in users.Rows)
                    {
                        DataRow[] posted = Query(conn, "SELECT * FROM [" + prefix + "topics] WHERE posterid=@uid ORDER BY postdatetime DESC", "@uid", u["uid"]).Select();
                        DataRow last = posted.Length > 0 ? posted[0] : null;
                        Add(root, "user", "uid", u["uid"], "user_name", u["username"], "nick_name", u["nickname"], "space_id", 0, "gender", u["gender"],
                            "admin_id", u["adminid"], "group_id", u["groupid"], "ext_groupids", "", "join_date", u["joindate"], "last_ip", u["regip"],
                            "last_visit", u["joindate"], "last_post", last == null ? "" : last["postdatetime"], "last_post_id", last == null ? 0 : last["tid"],
                            "last_post_title", last == null ? "" : last["title"], "post_count", posted.Length, "digest_post_count", 0, "online_time", 0,
                            "credits", u["credits"], "email", u["email"], "birthday", "", "template_id", 0, "invisible", 0, "has_new_pm", 0, "new_pm_count", 0,
                            "access_masks", 0, "online_state", 0, "location", "", "avatar", "", "real_name", "");
                    }
                    break;
                default:
                    Error("不支持的方法 " + method);
                    return;
            }
            Response.Write(doc.OuterXml);
        }
    }

    /// <summary>runs one batch with its parameters (name, value, ...) and returns its first result</summary>
    DataTable Query(SqlConnection conn, string sql, params object[] parameters)
    {
        using (SqlCommand comm = new SqlCommand(sql, conn))
        {
            for (int i = 0; i < parameters.Length; i += 2)
                comm.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            DataTable table = new DataTable();
            using (SqlDataReader reader = comm.ExecuteReader())
                table.Load(reader);
            return table;
        }
    }

    /// <summary>adds an element to parent: its text, or its children (name, value, ...)</summary>
    void Add(XmlElement parent, string name, params object[] children)
    {
        XmlElement element = parent.OwnerDocument.CreateElement(name);
        if (children.Length == 1)
            element.InnerText = Convert.ToString(children[0]);
        else
            for (int i = 0; i < children.Length; i += 2)
                Add(element, (string)children[i], children[i + 1]);
        parent.AppendChild(element);
    }

    void Error(string message)
    {
        Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><error_response><error_msg>" + SecurityElement.Escape(message) + "</error_msg></error_response>");
    }
</script>
