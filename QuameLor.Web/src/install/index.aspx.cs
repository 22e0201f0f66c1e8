/*
 * Runs a setup wizard for the site over four template pages (license, path check, database form,
 * finish), chosen by the posted step value. Step 1 tests whether each listed path can be written
 * and reports one result per path. Step 3 saves the connection string into Web.config, then runs
 * the structure script and the data scripts batch by batch over one shared connection, optionally
 * adds sample data, replaces the administrator account and writes a lock file. The field message
 * carries the first error through these calls, and each later step checks it before continuing or
 * overwriting it. Once the lock file exists, every request gets the first page with step number 0.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Security;
using System.Text;
using System.Collections.Generic;
using QuameLor.Common.Common;
using YZS.ViewEngine;

namespace QuameLor.Web.install
{
    public partial class index : System.Web.UI.Page
    {
        #region 安装向导相关
        #region 步骤执行变量
        /// <summary>
        /// Holds the first error of the current request and is shown on the page. ExecSql sets it
        /// on any failed statement, and the script loaders stop as soon as it is non-empty.
        /// </summary>
        string message = "";

        /// <summary>
        /// Can be replaced by the posted tbl value. In the shown code it is used only as the
        /// encrypted content of the lock file.
        /// </summary>
        string TABLE_PREFIX = "mx_";
        //安装锁文件地址
        string LOCK_FILE = "~/data/install.lock";
        //安装备份
        string SQL_BACKUP_FILE = "~/data/db-backup.sql";
        //数据库脚本
        string SQL_FILE = "~/install/versions/mx_lang/structure.sql";
        //数据库必备数据
        string SQL_DATA_FILE = "~/install/versions/mx_lang/initdata.sql";
        //数据库测试数据_联盟商城
        string SQL_DATA_FILE_SA = "~/install/versions/mx_lang/initdata-sa.sql";
        //数据库测试数据_商城
        string SQL_DATA_FILE_SHOP = "~/install/versions/mx_lang/initdata-shop.sql";

        string mx_site = string.Empty;
        bool mx_done = false;//安装是否完成标识
        /// <summary>
        /// Becomes the page's step_num: 0 when already installed, 1 by default, 2 when a path check
        /// fails, 3 after a path check passes or while the database form is handled, and 4 when
        /// installation has finished.
        /// </summary>
        int mx_doing = 1;//进度
        string[] mx_doing_check_file =
        {
            "~/Web.config", "~/data/", "~/templates/", "~/uploadfiles/", "~/userfiles/", "~/install/"
        };
        /// <summary>
        /// Collects one "path|result" entry per checked path, for example "./data/|Normal", and is
        /// shown as the directory list.
        /// </summary>
        List<string> mx_doing_check_file_result = new List<string> { };

        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            YZS.ViewEngine.TplView tpl = new YZS.ViewEngine.TplView();
            // TplDirectory is set through the type rather than through tpl, so it changes the
            // folder for the view engine as a whole.
            TplView.TplDirectory = "~/install/templates/";
            mx_site = tpl.WebSite;

            // The license page is the default, so a first visit, a locked install and any step
            // value other than "1" or "3" all display it.
            string[] doings = mx_doing_step_file;
            mx_doing_step_file_now = doings[0];

            #region 初始化配置
            // The lock check comes first, so a posted step is ignored once installation has
            // finished.
            if (File.Exists(Server.MapPath(LOCK_FILE)))
            {
                mx_doing = 0;
            }
            else if (!string.IsNullOrEmpty(Request.Form["step"]))
            {
                Install();
            }
            #endregion

            tpl.Assign("step_num", mx_doing);

            tpl.Assign("done", mx_done);

            tpl.Assign("list_check_directory", mx_doing_check_file_result);

            tpl.Assign("message", message);
            tpl.Display(mx_doing_step_file_now, false, true);
        }



        string[] mx_doing_step_file =
        {
            "eula.html", "check.html", "config.html", "install.html"
        };
        string mx_doing_step_file_now=string.Empty;

        string mx_lang = "utf-8";
        string SqlConnectionString = string.Empty;
        SqlConnection Conn = null;
        SqlCommand Cmd = null;

        #region 安装处理
        private void Install()
        {
            message = string.Empty;

            #region 检查文件安装权限
            // Every probe failure changes the step number to 2 but not the page, so check.html is
            // shown either way with the per-path results.
            if (Request.Form["step"] == "1")
            {
                mx_doing = 3;

                string check;
                foreach (string dir in mx_doing_check_file)
                {
                    CheckDirectory(dir, out check);
                    mx_doing_check_file_result.Add(dir.Replace("~", ".") + "|" + check);

                    if (check != "Normal") mx_doing = 2;
                }

                mx_doing_step_file_now = mx_doing_step_file[1];
            }
            #endregion
            #region 提交数据insert
            else if (Request.Form["step"] == "3")
            {
                mx_doing = 3;

                string server = Request.Form["server"];
                string dbname = Request.Form["dbname"];
                string uid = Request.Form["uid"];
                string pwd = Request.Form["pwd"];

                string tbl = Request.Form["tbl"];
                string dbn = Request.Form["dbn"];

                string site = Request.Form["site"];

                string name = Request.Form["name"];
                string pass = Request.Form["pass"];

                string encoding = Request.Form["encoding"];

                string installData = Request.Form["installData"];

                // TABLE_PREFIX and mx_site must be set before any script runs, because FilterSql
                // reads mx_site for every batch.
                if (!string.IsNullOrEmpty(tbl)) TABLE_PREFIX = tbl.Trim();
                if (!string.IsNullOrEmpty(site)) mx_site = site.Trim();
                if (string.IsNullOrEmpty(encoding)) encoding = mx_lang;

                // The encoding name also selects the script folder, e.g. "utf-8" gives
                // "~/install/versions/utf-8/structure.sql".
                SQL_FILE = SQL_FILE.Replace("mx_lang", encoding);

                if (!string.IsNullOrEmpty(dbn))
                {
                    switch (dbn.Trim())
                    {
                        case "1":
                            // Drops the trailing ".sql" and appends "-2000.sql", so
                            // "structure.sql" becomes "structure-2000.sql". The data scripts keep
                            // their names.
                            SQL_FILE = SQL_FILE.Substring(0, SQL_FILE.Length - 4) + "-2000.sql";
                            break;
                        default:
                            break;
                    }
                }

                SQL_DATA_FILE = SQL_DATA_FILE.Replace("mx_lang", encoding);
                SQL_DATA_FILE_SA = SQL_DATA_FILE_SA.Replace("mx_lang", encoding);
                SQL_DATA_FILE_SHOP = SQL_DATA_FILE_SHOP.Replace("mx_lang", encoding);

                // Truncates the backup log with a header line. ExecSql then appends each statement
                // that succeeds.
                StreamWriter exp = new StreamWriter(Server.MapPath(SQL_BACKUP_FILE), false);
                exp.Write("/********数据库操作 -- Create date: " + DateTime.Now.ToString() + "********/" + Convert.ToString('\n'));
                exp.Close();
                exp.Dispose();

                // The checks run in sequence, and each later one fills message only if it is still
                // empty. The error shown is therefore the earliest one, and every failure here
                // ends on config.html.
                if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(dbname) || string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(pwd))
                {
                    message = "当前数据库链接的参数填写不完整。";
                }
                else if (!SetWebConfig_ConnectionString(server, dbname, uid, pwd,dbn))
                {
                    if (string.IsNullOrEmpty(message)) message = "无法链接到指定的数据库[" + dbname + "]，请填写正确的数据库服务器信息。";
                }
                else if (!CreateSqlServerDataBase(SQL_FILE,encoding))
                {
                    if (string.IsNullOrEmpty(message)) message = "无法安装数据库[" + dbname + "]，请填写正确的数据库服务器信息。";
                }
                else
                {
                    // A message left from an earlier step skips all data loading and falls through
                    // to config.html.
                    if (string.IsNullOrEmpty(message))
                    {
                        if (!CreateSqlServerDataBaseData(SQL_DATA_FILE, encoding))
                        {
                            if (string.IsNullOrEmpty(message)) message = "无法安装数据库默认的数据[" + dbname + "]，请填写正确的数据库服务器信息。";
                            mx_doing_step_file_now = mx_doing_step_file[2];

                            return;
                        }

                        //创建测试数据
                        if (installData == "true")
                        {
                            //测试数据_商城
                            if (!CreateSqlServerDataBaseData(SQL_DATA_FILE_SHOP, encoding))
                            {
                                if (string.IsNullOrEmpty(message)) message = "无法安装商城测试的数据[" + dbname + "]，请填写正确的数据库服务器信息。";
                                mx_doing_step_file_now = mx_doing_step_file[2];

                                return;
                            }
                            //测试数据_商城联盟
                            if (!CreateSqlServerDataBaseData(SQL_DATA_FILE_SA, encoding))
                            {
                                if (string.IsNullOrEmpty(message)) message = "无法安装联盟商城测试的数据[" + dbname + "]，请填写正确的数据库服务器信息。";
                                mx_doing_step_file_now = mx_doing_step_file[2];

                                return;
                            }
                        }

                        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pass))
                        {
                            if (string.IsNullOrEmpty(message)) message = "默认管理账户的用户名或者密码填写不完整。";
                        }
                        else if (!SetDefaultUser(name, pass))
                        {
                            if (string.IsNullOrEmpty(message)) message = "默认管理账户的用户名或者密码填写不完整。";
                        }
                        else
                        {
                            // Writing the lock file is the last local step. From the next request
                            // on, Page_Load shows only the locked first page.
                            StreamWriter exp2 = new StreamWriter(Server.MapPath(LOCK_FILE), false);
                            exp2.Write(DEncryptHelper.Encrypt(TABLE_PREFIX, 1));
                            exp2.Close();
                            exp2.Dispose();


                            message = string.Empty;
                            mx_doing = 4;
                            mx_done = true;
                            mx_doing_step_file_now = mx_doing_step_file[3];

                            #region 安装状态
                            // The site's scheme and host are sent as a query parameter in a remote
                            // request. Every exception is ignored, so installation counts as done
                            // even if that call fails.
                            try
                            {
                                XmlDocument xmldoc = new XmlDocument();
                                string serverName = (Context.Request.ServerVariables["SERVER_PROTOCOL"].ToLower().Contains("https")
                                    ? "https://" : "http://") + Context.Request.ServerVariables["HTTP_HOST"];
                                string strUrl = "http://api.vendor.example/api.ashx?install=" + HttpUtility.UrlEncode(serverName);

                                xmldoc.Load(strUrl);
                            }
                            catch { }
                            #endregion

                            return;
                        }
                    }
                }

                mx_doing_step_file_now = mx_doing_step_file[2];
            }
            #endregion
        }

        /// <summary>
        /// 数据库操作
        /// </summary>
        private void OpenConn()
        {
            // The connection is created once from the SqlConnectionString in effect at the first
            // call and reused afterwards. SetWebConfig_ConnectionString sets the string before its
            // first ExecSql.
            if (Conn == null)
            {
                Conn = new SqlConnection(SqlConnectionString);
            }

            if (Conn.State == ConnectionState.Closed)
            {
                Conn.Open();
            }
        }

        private void CloseConn()
        {
            if (Conn != null)
            {
                Conn.Close();
            }
        }

        private string FilterSql(string strSql)
        {
            string[] sites = { "http://www.vendor.example", "http://localhost:801", "http://localhost", "http://192.168.1.106:801" };

            foreach (string sit in sites)
            {
                strSql = strSql.Replace(sit, mx_site);
            }

            return strSql;
        }

        /// <summary>
        /// Returns true only when ExecuteNonQuery reports more than zero affected rows. DDL batches
        /// usually report -1, so the script loaders ignore this result and rely on message.
        /// </summary>
        private bool ExecSql(string strSql, params SqlParameter[] parameters)
        {
            int i = 0;
            try
            {
                OpenConn();
                Cmd = new SqlCommand(strSql, Conn);
                if (parameters != null) Cmd.Parameters.AddRange(parameters);
                i = Cmd.ExecuteNonQuery();
                Cmd.Dispose();

                // Only statements that succeed are appended to the backup log, each preceded by a
                // blank line.
                StreamWriter exp = new StreamWriter(Server.MapPath(SQL_BACKUP_FILE), true);
                exp.WriteLine();
                exp.Write(strSql);
                exp.Close();
                exp.Dispose();
            }
            catch
            {
                // Any failure replaces message with an HTML hint that names the script folder and
                // quotes the failing batch.
                message = "请您检查数据库安装文件" + SQL_FILE.Substring(0, SQL_FILE.LastIndexOf('/') + 1).Replace("~", ".") + "*.sql，确定其正确性。<br>错误SQL语句：<blockquote>" + strSql + "</blockquote>";
            }
            finally
            {
                // The connection is closed after every statement, so each ExecSql reopens the same
                // SqlConnection object.
                CloseConn();
            }

            return (i > 0);
        }
        #endregion

        #region 配置文件修改 Web.config
        private bool SetWebConfig_ConnectionString(string server, string dbname, string uid, string pwd, string dbn)
        {
            // Doubled backslashes in the server name are collapsed, e.g. "PC\\SQLEXPRESS" becomes
            // "PC\SQLEXPRESS". With dbn "1" the same string is built without Persist Security
            // Info.
            SqlConnectionString = "Data Source=" + server.Replace(@"\\", @"\") + ";Initial Catalog=" + dbname + ";User ID=" + uid + ";Password=" + pwd + ";Pooling=true;Persist Security Info=True;";
            if (!string.IsNullOrEmpty(dbn))
            {
                switch (dbn)
                {
                    case "1":
                        SqlConnectionString = "Data Source=" + server.Replace(@"\\", @"\") + ";Initial Catalog=" + dbname + ";User ID=" + uid + ";Password=" + pwd + ";Pooling=true";
                        break;
                }
            }

            // Square brackets make the database name an identifier, and doubling "]" keeps a name
            // such as "a]b" inside them as "[a]]b]".
            ExecSql(string.Format("USE [{0}]", dbname.Replace("]", "]]")));

            // Any error from the USE statement is replaced by the plain connection message. The
            // method still goes on to rewrite Web.config.
            if (!string.IsNullOrEmpty(message))
                message = "无法链接到指定的数据库[" + dbname + "]，请填写正确的数据库服务器信息。";

            #region 升级web.config
            string configPath = Server.MapPath("~/Web.config");
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(configPath);

            XmlNode connectionStrings = configDoc.SelectSingleNode("//connectionStrings");
            if (connectionStrings == null)
            {
                throw new InvalidOperationException("appSettings section not found");
            }

            try
            {
                string key = "ConnectionString";    //数据库配置Name
                string value = SqlConnectionString; //数据库配置值
                string server2 = @"System.Data.SqlClient";   //数据库类型

                // The XPath begins with "//", so it matches the first add element with that name
                // anywhere in the document, not only inside connectionStrings.
                XmlElement xmlElement = (XmlElement)connectionStrings.SelectSingleNode("//add[@name='" + key + "']");
                if (xmlElement != null)
                {
                    xmlElement.SetAttribute("connectionString", value);
                    xmlElement.SetAttribute("providerName", server2);
                }
                else
                {
                    XmlElement element = configDoc.CreateElement("add");
                    element.SetAttribute("name", key);
                    element.SetAttribute("connectionString", value);
                    element.SetAttribute("providerName", server2);

                    connectionStrings.AppendChild(element);
                }
                // Saving Web.config causes ASP.NET to restart the application once this request
                // ends.
                configDoc.Save(configPath);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion
        }
        #endregion

        #region 数据导入
        private bool CreateSqlServerDataBase(string sqlfilepath,string encoding)
        {
            string filePath = Server.MapPath(sqlfilepath);
            string sqlstrs = string.Empty;

            try
            {
                #region ReadSqlFile
                // Only FileNotFoundException is caught. An unknown encoding name or a missing
                // folder raises an exception that leaves this method.
                using (StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding(encoding)))
                {

                    // Lines keep any trailing carriage return, which Trim removes for the blank,
                    // GO and comment checks.
                    string[] strings = reader.ReadToEnd().Split('\n');
                    foreach (string t in strings)
                    {
                        // GO lines are skipped and do not split batches. Statements between two
                        // separator lines go to the server as one command.
                        if (string.IsNullOrEmpty(t.Trim()) || t.Trim() == "GO")
                        {
                            continue;
                        }
                        if (t.Trim().StartsWith(@"/*") && t.Trim().EndsWith(@"*/"))
                        {
                            if (!string.IsNullOrEmpty(sqlstrs.Trim()))
                            {
                                ExecSql(this.FilterSql(sqlstrs));
                                sqlstrs = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(message))
                                return false;

                            continue;
                        }
                        // A line ending in a NUL character also flushes the batch, but here the
                        // buffer restarts as a single newline, not as an empty string.
                        if (t[t.Length - 1] == '\0')
                        {
                            if (!string.IsNullOrEmpty(sqlstrs))
                            {
                                ExecSql(this.FilterSql(sqlstrs));

                                sqlstrs = Convert.ToString('\n');
                            }
                            if (!string.IsNullOrEmpty(message))
                                return false;

                            continue;
                        }
                        sqlstrs = sqlstrs + t + Convert.ToString('\n');
                    }

                    // Text after the last separator is run as a final batch.
                    if (!string.IsNullOrEmpty(sqlstrs.Trim()))
                        ExecSql(this.FilterSql(sqlstrs));
                    if (!string.IsNullOrEmpty(message))
                        return false;

                    return true;
                }
                #endregion
            } catch (FileNotFoundException) {
                // The hint names the folder of SQL_FILE, which after the encoding replacement is
                // the same folder as the data scripts.
                message = "请您检查数据库安装文件" + SQL_FILE.Substring(0, SQL_FILE.LastIndexOf('/') + 1).Replace("~", ".") + "*.sql，确定其完整性。";
            }

            return false;
        }

        /// <summary>
        /// This method splits and runs batches in the same way as CreateSqlServerDataBase and is
        /// used for the required data and for both sample data sets.
        /// </summary>
        private bool CreateSqlServerDataBaseData(string sqlfilepath, string encoding)
        {
            string filePath = Server.MapPath(sqlfilepath);
            string sqlstrs = string.Empty;

            try
            {
                #region ReadSqlFile
                using (StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding(encoding)))
                {

                    string[] strings = reader.ReadToEnd().Split('\n');
                    foreach (string t in strings)
                    {
                        if (string.IsNullOrEmpty(t.Trim()) || t.Trim() == "GO")
                        {
                            continue;
                        }
                        if (t.Trim().StartsWith(@"/*") && t.Trim().EndsWith(@"*/"))
                        {
                            if (!string.IsNullOrEmpty(sqlstrs.Trim()))
                            {
                                ExecSql(this.FilterSql(sqlstrs));
                                sqlstrs = string.Empty;
                            }

                            if (!string.IsNullOrEmpty(message))
                                return false;

                            continue;
                        }
                        if (t[t.Length - 1] == '\0')
                        {
                            if (!string.IsNullOrEmpty(sqlstrs))
                            {
                                ExecSql(this.FilterSql(sqlstrs));

                                sqlstrs = Convert.ToString('\n');
                            }
                            if (!string.IsNullOrEmpty(message))
                                return false;

                            continue;
                        }
                        sqlstrs = sqlstrs + t + Convert.ToString('\n');
                    }

                    if (!string.IsNullOrEmpty(sqlstrs.Trim()))
                        ExecSql(this.FilterSql(sqlstrs));
                    if (!string.IsNullOrEmpty(message))
                        return false;

                    return true;
                }
                #endregion
            }
            catch (FileNotFoundException)
            {
                message = "请您检查数据库安装文件" + SQL_FILE.Substring(0, SQL_FILE.LastIndexOf('/') + 1).Replace("~", ".") + "*.sql，确定其完整性。";
            }

            return false;
        }
        #endregion

        #region 添加默认管理员
        private bool SetDefaultUser(string name, string pass)
        {
            // All existing administrators are deleted and the identity is reseeded, so the
            // installer leaves exactly the one account it inserts.
            string sql = "DELETE FROM [mx_administrators]";
            ExecSql(sql);

            sql = "DBCC CHECKIDENT ('mx_administrators', RESEED, 1)";
            ExecSql(sql);

            sql = "INSERT INTO [mx_administrators] ([name], [password], [state], [managebegintime], [manageendtime], [power], [allowmodifypassword], [role]) ";
            sql += "Values (@name, @password, 1, @managebegintime, @manageendtime, 0, 1, '1')";

            // The result comes only from the INSERT, which is true when one row is added. The
            // password is stored through DEncryptHelper.Encrypt with mode 1, and the account
            // window runs from now to six months later, written as strings in the server's culture
            // format.
            return ExecSql(sql,
                new SqlParameter("@name", name),
                new SqlParameter("@password", DEncryptHelper.Encrypt(pass, 1)),
                new SqlParameter("@managebegintime", DateTime.Now.ToString()),
                new SqlParameter("@manageendtime", DateTime.Now.AddMonths(6).ToString()));
        }
        #endregion

        #region 文件权限
        private void CheckDirectory(string dir, out string ex)
        {
            try
            {
                StreamWriter exp = null;
                dir = Server.MapPath(dir);
                // "Normal" is kept unless a branch below replaces it. Any exception message
                // becomes the result, so the out value is set on every path.
                ex = "Normal";

                if (Directory.Exists(dir))
                {
                    //判断目录是否存在 
                    DirectoryInfo d = new DirectoryInfo(dir);

                    // The write probe runs only when the attributes are exactly Directory. A
                    // folder with any extra attribute flag is reported as Normal without being
                    // tested.
                    if (d.Attributes == FileAttributes.Directory)
                    {
                        // The mapped path of a folder such as "~/data/" ends in a separator, so
                        // the probe file ".tmp" is created inside that folder and then deleted.
                        exp = new StreamWriter(dir + ".tmp", false);
                        if (exp != null) exp.Dispose();

                        File.Delete(dir + ".tmp");
                    }
                }
                else if(File.Exists(dir))
                {
                    //判断文件是否存在
                    FileInfo f = new FileInfo(dir);

                    // A file such as Web.config is opened for append and closed again, which tests
                    // write access without changing its content.
                    exp = f.AppendText();
                    if (exp != null) exp.Dispose();
                }
                else
                {
                    ex = "路径“" + dir.Replace("~", ".") + "”错误，请确认其是否存在。";
                    
                    return;
                }
            }
            catch (DirectoryNotFoundException ee)
            {
                ex = ee.Message;
            }
            catch (FileNotFoundException ee)
            {
                ex = ee.Message;
            }
            catch (SecurityException ee)
            {
                ex = ee.Message;
            }
            catch (IOException ee)
            {
                ex = ee.Message;
            }
            catch (Exception ee)
            {
                ex = ee.Message;
            }
        }
        #endregion
        #endregion
    }
}
