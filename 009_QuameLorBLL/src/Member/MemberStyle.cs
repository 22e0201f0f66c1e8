using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MemberStyle(会员喜欢的风格)
	/// </summary>
	public class MemberStyle
	{
		private readonly IMemberStyle dal = DataAccess.CreateMemberStyle();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberStyle GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 全部风格（按 sort）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Member.MemberStyle> GetAll()
		{
			return dal.GetAll();
		}
	}
}
