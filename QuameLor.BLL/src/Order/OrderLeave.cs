/*
 * Deletes an order message by passing the id string unchanged to the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:OrderLeave(订单留言)
	/// </summary>
	public class OrderLeave
	{
		private readonly IOrderLeave dal = DataAccess.CreateOrderLeave();

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}
	}
}
