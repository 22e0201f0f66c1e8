/*
 * Saves one member fund income or expense record through the data layer and returns its result
 * unchanged.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:UserinAndExp(会员资金收支记录)
	/// </summary>
	public class UserinAndExp
	{
		private readonly IUserinAndExp dal = DataAccess.CreateUserinAndExp();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Member.UserinAndExp model)
		{
			return dal.Add(model);
		}
	}
}
