using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:OrderProduct(订单商品)
	/// </summary>
	public class OrderProduct
	{
		private readonly IOrderProduct dal = DataAccess.CreateOrderProduct();

		/// <summary>
		/// 分页获取订单商品（strWhere 以 " and " 开头）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByPage(string strWhere)
		{
			return dal.GetListByPage(strWhere);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Order.OrderProduct model)
		{
			return dal.Add(model);
		}
	}
}
