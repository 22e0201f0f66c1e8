/*
 * Declares Provinces amend, lookup and two list forms.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层Provinces
	/// </summary>
	public interface IProvinces
	{
		int Amend(int id, string columnName, object value);
		QuameLor.Model.SystemInfo.Provinces GetModel(int id);
		/// <summary>
		/// Takes a parentId and returns a DataTable, while the parameterless overload returns a
		/// DataByPage.
		/// </summary>
		System.Data.DataTable GetList(int parentId);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
