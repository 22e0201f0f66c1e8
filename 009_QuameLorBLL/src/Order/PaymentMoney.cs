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
	}
}
