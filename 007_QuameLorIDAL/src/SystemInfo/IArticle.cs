namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层Article
	/// </summary>
	public interface IArticle
	{
	}
}
