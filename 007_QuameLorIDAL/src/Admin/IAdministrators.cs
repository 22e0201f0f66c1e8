namespace QuameLor.IDAL.Admin
{
	/// <summary>
	/// 接口层Administrators
	/// </summary>
	public interface IAdministrators
	{
	}
}
