namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberInfo
	/// </summary>
	public interface IMemberInfo
	{
	}
}
