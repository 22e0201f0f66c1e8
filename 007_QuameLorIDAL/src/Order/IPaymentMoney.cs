namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层PaymentMoney
	/// </summary>
	public interface IPaymentMoney
	{
	}
}
