namespace QuameLor.IDAL.ShopAalliance.Advertising
{
	/// <summary>
	/// 接口层Advertising
	/// </summary>
	public interface IAdvertising
	{
	}
}
