namespace QuameLor.IDAL.Shop
{
	/// <summary>
	/// 接口层ShopLevel
	/// </summary>
	public interface IShopLevel
	{
	}
}
