namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层Orders
	/// </summary>
	public interface IOrders
	{
	}
}
