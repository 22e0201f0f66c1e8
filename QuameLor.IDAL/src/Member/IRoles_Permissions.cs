namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Roles_Permissions
	/// </summary>
	public interface IRoles_Permissions
	{
	}
}
