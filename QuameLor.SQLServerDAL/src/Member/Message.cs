/*
 * Inserts one member message row into mx_message and returns the identity value the database
 * assigns to it. The INSERT and a trailing SELECT @@IDENTITY run as one batch through
 * SQLServerHelper.GetSingle, so the new key comes back as the batch's scalar result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:Message(会员留言)
	/// </summary>
	public class Message:IMessage
	{
		#region IMessage 成员

		/// <summary>
		/// 增加一条数据，返回编号
		/// </summary>
		public int Add(QuameLor.Model.Member.Message model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_message(");
			strSql.Append("UID,UserId,AdminId,Title,Content,SendTime,IsRead,State)");
			strSql.Append(" values (");
			strSql.Append("@UID,@UserId,@AdminId,@Title,@Content,@SendTime,@IsRead,@State)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@UID", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@AdminId", SqlDbType.VarChar,50),
					new SqlParameter("@Title", SqlDbType.NVarChar,200),
					new SqlParameter("@Content", SqlDbType.NVarChar,2000),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@IsRead", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4)};
			// Values are assigned by index, so this order must match the parameter array above.
			// Model strings are passed as they are, with no empty-string fallback.
			parameters[0].Value = model.UID;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.AdminId;
			parameters[3].Value = model.Title;
			parameters[4].Value = model.Content;
			parameters[5].Value = model.SendTime;
			parameters[6].Value = model.IsRead;
			parameters[7].Value = model.State;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// A null scalar from GetSingle is reported as 0; any other result is converted to int.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
