/*
 * Stores one received-message record by handing the model to the data layer and returning the
 * number it reports.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MailReceiver(站内信收件)
	/// </summary>
	public class MailReceiver
	{
		private readonly IMailReceiver dal = DataAccess.CreateMailReceiver();

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Member.MailReceiver model)
		{
			return dal.Add(model);
		}
	}
}
