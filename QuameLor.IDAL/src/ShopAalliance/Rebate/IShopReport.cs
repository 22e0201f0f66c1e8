namespace QuameLor.IDAL.ShopAalliance.Rebate
{
	/// <summary>
	/// 接口层ShopReport
	/// </summary>
	public interface IShopReport
	{
	}
}
