using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:ReceAddress(收货地址)
	/// </summary>
	public class ReceAddress
	{
		private readonly IReceAddress dal = DataAccess.CreateReceAddress();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Member.ReceAddress model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Member.ReceAddress model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.ReceAddress GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 按条件得到全部地址
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}

		/// <summary>
		/// 全部会员的地址（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
