namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层PrepayMoney
	/// </summary>
	public interface IPrepayMoney
	{
	}
}
