/*
 * Contract for adding PaymentMoney models and reading them, by a where text, as a list or a
 * DataByPage.
 */
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层PaymentMoney
	/// </summary>
	public interface IPaymentMoney
	{
		int Add(QuameLor.Model.Order.PaymentMoney model);
		System.Collections.Generic.List<QuameLor.Model.Order.PaymentMoney> GetAll(string strWhere);
		QuameLor.Common.DataBase.DataByPage GetList(string strWhere);
	}
}
