namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层ShopProfileProvider
	/// </summary>
	public interface IShopProfileProvider
	{
	}
}
