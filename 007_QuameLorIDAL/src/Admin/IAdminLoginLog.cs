namespace QuameLor.IDAL.Admin
{
	/// <summary>
	/// 接口层AdminLoginLog
	/// </summary>
	public interface IAdminLoginLog
	{
	}
}
