/*
 * Returns a paged list of shipment records; the where text is passed straight to the data layer,
 * which builds the query from it.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:ConsignMent(订单发货/退货记录)
	/// </summary>
	public class ConsignMent
	{
		private readonly IConsignMent dal = DataAccess.CreateConsignMent();

		/// <summary>
		/// 分页获取发货记录
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
