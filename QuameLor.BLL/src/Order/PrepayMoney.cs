/*
 * Reads every prepayment record that matches a condition string and returns them as a list; the
 * condition is passed unchanged to the data layer.
 */
using System;
using System.Collections.Generic;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:PrepayMoney(订单预付款记录)
	/// </summary>
	public class PrepayMoney
	{
		private readonly IPrepayMoney dal = DataAccess.CreatePrepayMoney();

		/// <summary>
		/// 按条件获取预付款记录
		/// </summary>
		public List<QuameLor.Model.Order.PrepayMoney> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}
	}
}
