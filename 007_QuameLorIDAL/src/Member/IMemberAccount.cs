namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberAccount
	/// </summary>
	public interface IMemberAccount
	{
		QuameLor.Model.Member.MemberAccount GetModel(string UserId);
	}
}
