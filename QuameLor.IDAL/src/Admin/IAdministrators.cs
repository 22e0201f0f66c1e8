/*
 * Contract for reading one Administrators model, looked up by admin name or by int id.
 */
namespace QuameLor.IDAL.Admin
{
	/// <summary>
	/// 接口层Administrators
	/// </summary>
	public interface IAdministrators
	{
		QuameLor.Model.Admin.Administrators GetModelByAdminName(string adminName);
		QuameLor.Model.Admin.Administrators GetModel(int id);
	}
}
