/*
 * Inserts one received site message into mx_mailreceiver and returns the identity SQL Server
 * assigned, or 0 when the batch gives back no value. Null text fields are sent as empty strings,
 * while the receiver id, read flag, status and time are bound as they are.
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
	/// 数据访问类:MailReceiver(站内信收件)
	/// </summary>
	public class MailReceiver:IMailReceiver
	{
		#region IMailReceiver 成员

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Member.MailReceiver model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_mailreceiver(");
			strSql.Append("ReceiverId,Receiver,Sender,Title,Body,ReceiveTime,IsRead,Stat)");
			strSql.Append(" values (");
			strSql.Append("@ReceiverId,@Receiver,@Sender,@Title,@Body,@ReceiveTime,@IsRead,@Stat)");
			// The identity select shares the batch with the insert, so GetSingle returns the new
			// row's id.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@ReceiverId", SqlDbType.Int,4),
					new SqlParameter("@Receiver", SqlDbType.NVarChar,50),
					new SqlParameter("@Sender", SqlDbType.NVarChar,50),
					new SqlParameter("@Title", SqlDbType.NVarChar,200),
					new SqlParameter("@Body", SqlDbType.NVarChar,2000),
					new SqlParameter("@ReceiveTime", SqlDbType.DateTime),
					new SqlParameter("@IsRead", SqlDbType.Int,4),
					new SqlParameter("@Stat", SqlDbType.Int,4)};
			parameters[0].Value = model.ReceiverId;
			// ?? string.Empty keeps a null model string from reaching the parameter; it is stored
			// as ''.
			parameters[1].Value = model.Receiver ?? string.Empty;
			parameters[2].Value = model.Sender ?? string.Empty;
			parameters[3].Value = model.Title ?? string.Empty;
			parameters[4].Value = model.Body ?? string.Empty;
			parameters[5].Value = model.ReceiveTime;
			parameters[6].Value = model.IsRead;
			parameters[7].Value = model.Stat;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// The identity arrives as a decimal and is narrowed to int; a null scalar gives 0.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
