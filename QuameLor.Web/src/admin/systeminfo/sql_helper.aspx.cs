/*
 * Admin page that runs SQL typed into a text box against the site's main database, or replays the
 * backup script under ~/data to restore the install-time data. Both routes pass the text through
 * FilterSql, which replaces a fixed list of base URLs with the current site URL, and then through
 * ExecSql, which opens the shared Conn, runs the batch and closes it. Errors are not thrown to the
 * page; ExecSql stores them in message, and each button handler shows either that text or a
 * success message.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace QuameLor.Web.admin.systeminfo
{
    public class sql_helper : System.Web.UI.Page
    {
        protected LinkButton btnSave;
        protected LinkButton btnSaveIni;
        protected Panel pnlMsg;
        protected Literal ltlMsg;
        protected TextBox txtSql;

        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        private string message = "";
        #region 变量

        private string TABLE_PREFIX = "mx";
        /// <summary>
        /// The restore script's location and the encoding name used to read it.
        /// </summary>
        private string SQL_BACKUP_FILE = "~/data/db-backup.sql";
        private string mx_lang = "utf-8";

        /// <summary>
        /// This is read when the page object is constructed, so a missing "ConnectionString" entry
        /// throws before any handler runs.
        /// </summary>
        string SqlConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
        SqlConnection Conn = null;
        SqlCommand Cmd = null;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 执行ＳＱＬ语句
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Lines that hold only GO, with optional spaces or tabs, become blank lines, because
            // GO is a client-tool batch separator and not T-SQL; the whole text is then sent as
            // one command.
            string sql = Regex.Replace(txtSql.Text, @"^[ \t]*GO[ \t\r]*$", Convert.ToString('\n'), RegexOptions.Multiline);
            ExecSql(FilterSql(sql));

            // message is empty only when ExecSql recorded no error; success does not depend on the
            // number of affected rows.
            if (string.IsNullOrEmpty(message))
            {
                message = "您输入的ＳＱＬ语句已经成功执行完成。";
                pnlMsg.CssClass = "actionOk";
            }
            if (!string.IsNullOrEmpty(message))
            {
                ltlMsg.Text = message;
                pnlMsg.Visible = true;
            }
        }
        #region 数据库连接

        /// <summary>
        /// Conn is created on first use and opened only when it is closed, so the repeated ExecSql
        /// calls during a restore reuse one connection object.
        /// </summary>
        private void OpenConn()
        {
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
        #endregion

        /// <summary>
        /// 把url中域名，有域名，改成当前用户网址
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private string FilterSql(string strSql)
        {
            // Each entry is replaced everywhere in the text by sp.SiteHttp. The entry without a
            // port comes after the one with port 81, so a port-81 URL is replaced whole instead of
            // leaving ":81" behind.
            string[] ListMessage = {
                             "http://www.demo-shop.example",
                            "http://localhost:81",
                            "http://localhost",
                            "http://192.168.1.106:81"
                            
                            };
            foreach (string message in ListMessage)
            {
                strSql = strSql.Replace(message, sp.SiteHttp);

            }
            return strSql;
        }

        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private bool ExecSql(string strSql)
        {
            // Returns true only when some rows were affected; DDL statements make ExecuteNonQuery
            // return -1, which gives false. Callers ignore the result and check message instead.
            int result = 0;
            try
            {

                OpenConn();
                Cmd = new SqlCommand(strSql, Conn);
                result = Cmd.ExecuteNonQuery();
                Cmd.Dispose();

            }
            catch (Exception ex)
            {
                // Only the error text is kept, and later calls never clear it, so the first
                // failure stays in message for the rest of the request.
                message = ex.Message;
            }
            finally
            {
                CloseConn();
            }

            return result > 0 ? true : false;
        }

        /// <summary>
        /// 读取数据库还原文件，还原之前的数据库
        /// </summary>
        private bool CreateSqlServerDataBase(string sqlfilepath, string encoding)
        {
            string filePath = Server.MapPath(sqlfilepath);
            string strSql = string.Empty;
            try
            {
                using (StreamReader objReader = new StreamReader(filePath, System.Text.Encoding.GetEncoding(encoding)))
                {
                    foreach (string sqlLine in objReader.ReadToEnd().Split('\n'))
                    {
                        if (string.IsNullOrEmpty(sqlLine.Trim()) || sqlLine.Trim() == "GO")
                        {
                            continue;
                        }
                        if (sqlLine.Trim().StartsWith("/*") && sqlLine.Trim().EndsWith("*/"))
                        {
                            ///过滤掉备份文件添加的注释
                            if (!string.IsNullOrEmpty(strSql.Trim()))
                            {
                                ExecSql(FilterSql(strSql));
                                strSql = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(message))
                            {
                                return false;
                            }

                            continue;
                        }
                        // A line ending in a NUL character also runs the pending batch, and the
                        // buffer restarts as a single newline.
                        if (sqlLine[sqlLine.Length - 1] == 0)
                        {
                            if (!string.IsNullOrEmpty(strSql))
                            {
                                ExecSql(FilterSql(strSql));

                                strSql = Convert.ToString('\n');
                            }
                            if (!string.IsNullOrEmpty(message))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            strSql += sqlLine + Convert.ToString('\n');
                        }
                    }
                    // Whatever remains after the last line is run as the final batch.
                    if (!string.IsNullOrEmpty(strSql.Trim()))
                    {
                        ExecSql(FilterSql(strSql));
                    }
                    return string.IsNullOrEmpty(message);
                }
            }
            catch (FileNotFoundException)
            {
                message = "请您检查数据库安装文件" + SQL_BACKUP_FILE.Substring(0, SQL_BACKUP_FILE.LastIndexOf('/') + 1).Replace("~", ".") + "*.sql，确定其完整性。";
            }
            return false;
        }


        /// <summary>
        /// The restore's boolean result is ignored; message alone decides which text is shown.
        /// </summary>
        protected void btnSaveIni_Click(object sender, EventArgs e)
        {
            CreateSqlServerDataBase(SQL_BACKUP_FILE, mx_lang);

            if (string.IsNullOrEmpty(message))
            {
                message = "您已经成功还原到安装时的数据库。";
                pnlMsg.CssClass = "actionOk";
            }

            if (!string.IsNullOrEmpty(message))
            {
                ltlMsg.Text = message;
                pnlMsg.Visible = true;
            }
        }
    }
}
