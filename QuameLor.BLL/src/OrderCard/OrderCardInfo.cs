/*
 * Finds the order card linked to a product number by forwarding the lookup and returning the data
 * layer's model, or null.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.OrderCard;
namespace QuameLor.BLL.OrderCard
{
	/// <summary>
	/// 业务逻辑类:OrderCardInfo(订单卡)
	/// </summary>
	public class OrderCardInfo
	{
		private readonly IOrderCardInfo dal = DataAccess.CreateOrderCardInfo();

		/// <summary>
		/// 按商品得到订单卡（没有时为 null）
		/// </summary>
		public QuameLor.Model.OrderCard.OrderCardInfo GetModelProductID(int ProductId)
		{
			return dal.GetModelProductID(ProductId);
		}
	}
}
