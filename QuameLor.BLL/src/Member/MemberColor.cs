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
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Member.MemberColor model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Member.MemberColor model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 修改一行中某一列的值（sort、state）
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 分页列表（按 sort）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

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
