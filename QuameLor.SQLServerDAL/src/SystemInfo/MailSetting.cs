/*
 * Reads the mail server settings from mx_mailsetting. Only the row with the lowest Id is used, and
 * its server address, account and password are copied into a MailSetting model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:MailSetting(邮件服务器设置)
	/// </summary>
	public class MailSetting:IMailSetting
	{
		#region IMailSetting 成员

		/// <summary>
		/// 得到邮件服务器设置（没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MailSetting GetModel()
		{
			// Stays null when the table has no rows, which tells the caller that no settings exist
			// yet.
			QuameLor.Model.SystemInfo.MailSetting model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select top 1 SmtpServerIP,MailId,MailPassword from mx_mailsetting order by Id");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.SystemInfo.MailSetting();
					model.SmtpServerIP = Convert.ToString(dataReader["SmtpServerIP"]);
					model.MailId = Convert.ToString(dataReader["MailId"]);
					model.MailPassword = Convert.ToString(dataReader["MailPassword"]);
				}
			}
			return model;
		}
		#endregion
	}
}
