/*
 * Passes member-profile reads and updates straight to a data-access object, so GetModel's null
 * result for a missing member reaches callers as is.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MemberInfo(会员资料)
	/// </summary>
	public class MemberInfo
	{
		private readonly IMemberInfo dal = DataAccess.CreateMemberInfo();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberInfo GetModel(int UID)
		{
			return dal.GetModel(UID);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Member.MemberInfo model)
		{
			dal.Update(model);
		}
	}
}
