namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Role
	/// </summary>
	public interface IRole
	{
	}
}
