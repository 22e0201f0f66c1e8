namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Message
	/// </summary>
	public interface IMessage
	{
		int Add(QuameLor.Model.Member.Message model);
	}
}
