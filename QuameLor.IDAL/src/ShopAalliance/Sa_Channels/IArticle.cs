namespace QuameLor.IDAL.ShopAalliance.Sa_Channels
{
	/// <summary>
	/// 接口层Article
	/// </summary>
	public interface IArticle
	{
	}
}
