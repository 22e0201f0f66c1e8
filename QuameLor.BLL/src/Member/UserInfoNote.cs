/*
 * Saves one member coupon income or spending record by passing the model to the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:UserInfoNote(会员点卷收支记录)
	/// </summary>
	public class UserInfoNote
	{
		private readonly IUserInfoNote dal = DataAccess.CreateInfoNote();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Member.UserInfoNote model)
		{
			return dal.Add(model);
		}
	}
}
