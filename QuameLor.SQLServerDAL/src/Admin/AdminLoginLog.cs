/*
 * Writes one administrator login record to mx_adminloginlog and returns the identity value SQL
 * Server gave the new row. The insert and the identity query go to SQLServerHelper.GetSingle as a
 * single batch, so the new key comes back in one call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Admin;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Admin
{
	/// <summary>
	/// 数据访问类:AdminLoginLog(管理员登录日志)
	/// </summary>
	public class AdminLoginLog:IAdminLoginLog
	{
        #region  Add

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Admin.AdminLoginLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_adminloginlog(");
            strSql.Append("AdminName,PassWord,LoginIp,HostComputerName,LoginInTime,LoginOutTime,OperateNote)");
            strSql.Append(" values (");
            strSql.Append("@AdminName,@PassWord,@LoginIp,@HostComputerName,@LoginInTime,@LoginOutTime,@OperateNote)");
            // The identity select runs in the same batch as the insert, so the single value
            // GetSingle reads is the new row's id.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AdminName", SqlDbType.VarChar,50),
					new SqlParameter("@PassWord", SqlDbType.VarChar,100),
					new SqlParameter("@LoginIp", SqlDbType.VarChar,50),
					new SqlParameter("@HostComputerName", SqlDbType.VarChar,100),
					new SqlParameter("@LoginInTime", SqlDbType.DateTime),
					new SqlParameter("@LoginOutTime", SqlDbType.DateTime),
					new SqlParameter("@OperateNote", SqlDbType.NVarChar,200)};
            // Values are bound by position, so their order must match the parameter array above; a
            // new column needs an entry in the same slot of both.
            parameters[0].Value = model.AdminName;
            parameters[1].Value = model.PassWord;
            parameters[2].Value = model.LoginIp;
            parameters[3].Value = model.HostComputerName;
            parameters[4].Value = model.LoginInTime;
            parameters[5].Value = model.LoginOutTime;
            parameters[6].Value = model.OperateNote;

            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0, meaning no id came back; otherwise the identity, which SQL
            // Server returns as a decimal, is narrowed with Convert.ToInt32.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        #endregion  Add
	}
}
