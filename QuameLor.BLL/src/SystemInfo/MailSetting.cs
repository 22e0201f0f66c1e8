/*
 * Returns the mail server settings from the data layer, which can be null when none are stored, so
 * callers check before sending.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:MailSetting(邮件服务器设置)
	/// </summary>
	public class MailSetting
	{
		private readonly IMailSetting dal = DataAccess.CreateMailSetting();

		/// <summary>
		/// 得到邮件服务器设置（没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MailSetting GetModel()
		{
			return dal.GetModel();
		}
	}
}
