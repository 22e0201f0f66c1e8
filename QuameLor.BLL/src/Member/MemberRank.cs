/*
 * Forwards member-rank queries to a data-access object from DataAccess, adding no checks or
 * caching of its own.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MemberRank(会员等级)
	/// </summary>
	public class MemberRank
	{
		private readonly IMemberRank dal = DataAccess.CreateMemberRank();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberRank GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 比当前等级高的会员等级
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Member.MemberRank> GetNextList(int priority)
		{
			// The priority is passed through as given; which ranks count as higher is decided by
			// the data-access call.
			return dal.GetNextList(priority);
		}

		/// <summary>
		/// 全部会员等级
		/// </summary>
		public System.Data.DataTable GetList()
		{
			return dal.GetList();
		}
	}
}
