namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层CommentReply
	/// </summary>
	public interface ICommentReply
	{
	}
}
