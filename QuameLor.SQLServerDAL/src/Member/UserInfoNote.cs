/*
 * Inserts one row of a member's ticket-count record into mx_userinfonote and returns the identity
 * assigned to it. It uses a single INSERT plus SELECT @@IDENTITY batch run by
 * SQLServerHelper.GetSingle.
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
	/// 数据访问类:UserInfoNote(会员点卷收支记录)
	/// </summary>
	public class UserInfoNote:IUserInfoNote
	{
		#region IUserInfoNote 成员

		/// <summary>
		/// 增加一条数据，返回编号
		/// </summary>
		public int Add(QuameLor.Model.Member.UserInfoNote model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_userinfonote(");
			strSql.Append("UserID,Username,NoteType,BuckleOrAdd,TicketCount,Causation,BosomNote,NoteName,NoteDate)");
			strSql.Append(" values (");
			strSql.Append("@UserID,@Username,@NoteType,@BuckleOrAdd,@TicketCount,@Causation,@BosomNote,@NoteName,@NoteDate)");
			strSql.Append(";select @@IDENTITY");
			// The array order matches the column list and the index-based assignments below; keep
			// all three aligned.
			SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@Username", SqlDbType.NVarChar,50),
					new SqlParameter("@NoteType", SqlDbType.Int,4),
					new SqlParameter("@BuckleOrAdd", SqlDbType.Int,4),
					new SqlParameter("@TicketCount", SqlDbType.Decimal),
					new SqlParameter("@Causation", SqlDbType.NVarChar,200),
					new SqlParameter("@BosomNote", SqlDbType.NVarChar,200),
					new SqlParameter("@NoteName", SqlDbType.NVarChar,50),
					new SqlParameter("@NoteDate", SqlDbType.DateTime)};
			parameters[0].Value = model.UserID;
			// Each text field falls back to an empty string, so a null property on the model is
			// stored as '' rather than left unset.
			parameters[1].Value = model.Username ?? string.Empty;
			parameters[2].Value = model.NoteType;
			parameters[3].Value = model.BuckleOrAdd;
			parameters[4].Value = model.TicketCount;
			parameters[5].Value = model.Causation ?? string.Empty;
			parameters[6].Value = model.BosomNote ?? string.Empty;
			parameters[7].Value = model.NoteName ?? string.Empty;
			parameters[8].Value = model.NoteDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// A null scalar from GetSingle is returned as 0; otherwise the identity is converted
			// to int.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
