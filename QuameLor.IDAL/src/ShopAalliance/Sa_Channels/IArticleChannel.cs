namespace QuameLor.IDAL.ShopAalliance.Sa_Channels
{
	/// <summary>
	/// 接口层ArticleChannel
	/// </summary>
	public interface IArticleChannel
	{
	}
}
