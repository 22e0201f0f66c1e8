namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层RefundMent
	/// </summary>
	public interface IRefundMent
	{
	}
}
