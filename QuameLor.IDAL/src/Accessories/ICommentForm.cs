namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层CommentForm
	/// </summary>
	public interface ICommentForm
	{
	}
}
