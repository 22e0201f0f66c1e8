namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层CommentInfo
	/// </summary>
	public interface ICommentInfo
	{
	}
}
