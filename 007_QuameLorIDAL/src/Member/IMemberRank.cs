namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberRank
	/// </summary>
	public interface IMemberRank
	{
	}
}
