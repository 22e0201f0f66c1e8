namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ArticleChannel
	/// </summary>
	public interface IArticleChannel
	{
	}
}
