/*
 * Adds order operation records and reads them back as a paged list filtered by a caller-supplied
 * condition string. Both calls go straight to the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:OrdersOperation(订单操作记录)
	/// </summary>
	public class OrdersOperation
	{
		private readonly IOrdersOperation dal = DataAccess.CreateOrdersOperation();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Order.OrdersOperation model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 分页获取操作记录
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
