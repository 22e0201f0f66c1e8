/*
 * Saves one member message through the data layer and returns the number the data layer assigns.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:Message(会员留言)
	/// </summary>
	public class Message
	{
		private readonly IMessage dal = DataAccess.CreateMessage();

		/// <summary>
		/// 增加一条数据，返回编号
		/// </summary>
		public int Add(QuameLor.Model.Member.Message model)
		{
			return dal.Add(model);
		}
	}
}
