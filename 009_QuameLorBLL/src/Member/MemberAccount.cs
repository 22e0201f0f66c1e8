using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MemberAccount(会员账户)
	/// </summary>
	public class MemberAccount
	{
		private readonly IMemberAccount dal = DataAccess.CreateMemberAccount();

		/// <summary>
		/// 按登录名得到一个对象实体
		/// </summary>
		public QuameLor.Model.Member.MemberAccount GetModel(string UserId)
		{
			return dal.GetModel(UserId);
		}
	}
}
