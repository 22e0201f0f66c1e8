namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层PaymentMoney
	/// </summary>
	public interface IPaymentMoney
	{
		int Add(QuameLor.Model.Order.PaymentMoney model);
	}
}
