namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层OrderTransfer
	/// </summary>
	public interface IOrderTransfer
	{
	}
}
