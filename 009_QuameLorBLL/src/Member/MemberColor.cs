using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MemberColor(会员喜欢的颜色)
	/// </summary>
	public class MemberColor
	{
		private readonly IMemberColor dal = DataAccess.CreateMemberColor();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberColor GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 全部颜色（按 sort）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Member.MemberColor> GetAll()
		{
			return dal.GetAll();
		}
	}
}
