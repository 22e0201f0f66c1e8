/*
 * Contract for recording AdminLoginLog entries; adding is its only operation.
 */
namespace QuameLor.IDAL.Admin
{
	/// <summary>
	/// 接口层AdminLoginLog
	/// </summary>
	public interface IAdminLoginLog
	{
		int Add(QuameLor.Model.Admin.AdminLoginLog model);
	}
}
