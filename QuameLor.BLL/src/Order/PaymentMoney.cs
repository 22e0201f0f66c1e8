/*
 * Handles payment records for orders. Add returns the new number from the data layer. GetAll and
 * GetList take the same condition string and return the matches as a full list or as a paged
 * result.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:PaymentMoney(订单收款记录)
	/// </summary>
	public class PaymentMoney
	{
		private readonly IPaymentMoney dal = DataAccess.CreatePaymentMoney();

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Order.PaymentMoney model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 按条件获取收款记录
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Order.PaymentMoney> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}

		/// <summary>
		/// 分页获取收款记录
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
