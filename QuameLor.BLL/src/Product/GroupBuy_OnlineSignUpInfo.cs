/*
 * Manages sign-ups for group-buy events: adding and deleting entries, paged lists, and a DataTable
 * of one event's sign-ups. The paged list can take the caller's order, page size and conditions,
 * or none of them. Every method forwards to the same data-access object and returns its result
 * unchanged.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:GroupBuy_OnlineSignUpInfo(团购在线报名)
	/// </summary>
	public class GroupBuy_OnlineSignUpInfo
	{
		private readonly IGroupBuy_OnlineSignUpInfo dal = DataAccess.CreateGroupBuy_OnlineSignUpInfo();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 分页查询列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string orderfield, int pagesize, string Conditions)
		{
			// Here the order field comes first, then the page size, then the conditions.
			return dal.GetList(orderfield, pagesize, Conditions);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 团购活动的报名记录
		/// </summary>
		public System.Data.DataTable GetActivityList(string sid)
		{
			return dal.GetActivityList(sid);
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
