/*
 * Runs SQL Server commands against the connection string named ConnectionString in the application
 * configuration. Each call opens its own connection and closes it before returning, except
 * ExecuteReader, whose reader closes it. Text commands go through PrepareCommand. Afterwards each
 * method clears the command's parameters, so the caller's SqlParameter objects can join another
 * command. ExecuteSqlTran runs several statements in one transaction, and RunProcedure fills a
 * DataSet from a stored procedure.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace QuameLor.Common.DataBase
{
    /// <summary>
    /// SQL Server 数据访问类，连接字符串取配置文件的 ConnectionString
    /// </summary>
    public static class SQLServerHelper
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static string ConnectionString
        {
            // Looked up on every access; a missing ConnectionString entry makes the indexer return
            // null and this line throw NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }

        /// <summary>
        /// 新的数据库连接（未打开）
        /// </summary>
        public static SqlConnection Connection
        {
            // Each read builds a new, closed connection that the caller owns and must dispose.
            get { return new SqlConnection(ConnectionString); }
        }

        #region 执行SQL语句

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString)
        {
            return ExecuteSql(SQLString, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            // Exceptions are not caught here; the using blocks still close the connection that
            // PrepareCommand opened.
            using (SqlConnection connection = Connection)
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    int rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
            }
        }

        /// <summary>
        /// 在一个事务中执行多条SQL语句，失败时回滚
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>
        public static bool ExecuteSqlTran(ArrayList SQLStringList)
        {
            using (SqlConnection connection = Connection)
            {
                // BeginTransaction requires an open connection, so the connection is opened here
                // rather than by PrepareCommand.
                connection.Open();
                SqlTransaction tx = connection.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                // SqlCommand refuses to run on a connection with a pending transaction unless the
                // command carries that transaction.
                cmd.Transaction = tx;
                try
                {
                    foreach (object sql in SQLStringList)
                    {
                        string strsql = Convert.ToString(sql);
                        // Only entries longer than one character after trimming are run; for
                        // example " ; " trims to ";" and is skipped, and a null item converts to
                        // an empty string and is skipped too.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Reached only when every statement succeeded; an empty list commits nothing
                    // and still returns true.
                    tx.Commit();
                    return true;
                }
                catch
                {
                    // Any failing statement rolls back the ones before it; the exception is
                    // discarded and the caller only sees false.
                    tx.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列（空值返回 null）
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            return GetSingle(SQLString, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的查询，返回第一行第一列（空值返回 null）
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = Connection)
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    object obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    // No row gives null and a SQL NULL gives DBNull; both become null, while a
                    // count of 0 stays a boxed 0.
                    if (obj == null || obj == DBNull.Value)
                        return null;
                    return obj;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回 SqlDataReader（关闭 Reader 时关闭连接）
        /// </summary>
        public static SqlDataReader ExecuteReader(string strSQL)
        {
            return ExecuteReader(strSQL, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的查询，返回 SqlDataReader（关闭 Reader 时关闭连接）
        /// </summary>
        public static SqlDataReader ExecuteReader(string SQLString, params SqlParameter[] cmdParms)
        {
            // Not disposed here: CommandBehavior.CloseConnection closes it when the caller closes
            // the returned reader.
            SqlConnection connection = Connection;
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                SqlDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return myReader;
            }
            catch
            {
                // On failure no reader will ever own the connection, so it is closed here before
                // the exception is rethrown unchanged.
                connection.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行查询，返回 DataSet
        /// </summary>
        public static DataSet Query(string SQLString)
        {
            return Query(SQLString, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的查询，返回 DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = Connection)
            {
                SqlCommand cmd = new SqlCommand();
                // Because PrepareCommand already opened the connection, Fill leaves it open and
                // the using block closes it.
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, "ds");
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
        }

        /// <summary>
        /// 是否存在记录（SQL 返回 count）
        /// </summary>
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            // int.Parse of the first cell's text means the SQL must return an integer such as a
            // count; no row or NULL counts as 0, so 3 gives true and 0 gives false.
            int cmdresult = obj == null ? 0 : int.Parse(obj.ToString());
            return cmdresult > 0;
        }

        /// <summary>
        /// 取字段最大值加一，表为空时返回 1
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            string strsql = "select max(" + FieldName + ")+1 from " + TableName;
            object obj = GetSingle(strsql);
            // For an empty table max() is NULL, so GetSingle returns null and the result is 1; a
            // current maximum of 41 gives 42.
            return obj == null ? 1 : int.Parse(obj.ToString());
        }

        /// <summary>
        /// Opens the connection only when it is not already open, attaches the optional
        /// transaction, and adds parameters in array order; a null array adds none.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    // A null Value makes SQL Server treat the parameter as not supplied, so
                    // input-side parameters get DBNull.Value; this changes the caller's objects.
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && parameter.Value == null)
                    {
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }

        #endregion

        #region 存储过程

        /// <summary>
        /// 执行存储过程，结果放入 DataSet 的 tableName 表
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <param name="tableName">DataSet 中的表名</param>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            // Runs outside PrepareCommand: it opens the connection itself and sets
            // CommandType.StoredProcedure so that storedProcName is executed as a procedure name.
            using (SqlConnection connection = Connection)
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlCommand command = new SqlCommand(storedProcName, connection);
                command.CommandType = CommandType.StoredProcedure;
                // Each item is cast to SqlParameter, so another IDataParameter type throws
                // InvalidCastException; here a null Value becomes DBNull.Value whatever the
                // parameter's direction.
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter.Value == null)
                        parameter.Value = DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(command))
                {
                    // The first result set goes into tableName; further result sets become tables
                    // tableName1, tableName2 and so on.
                    sqlDA.Fill(dataSet, tableName);
                }
                command.Parameters.Clear();
                return dataSet;
            }
        }

        #endregion
    }
}
