/*
 * Declares WebSetting save through AddOrUpdate, single-column amend and a parameterless read.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层WebSetting
	/// </summary>
	public interface IWebSetting
	{
		void AddOrUpdate(QuameLor.Model.SystemInfo.WebSetting model);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.SystemInfo.WebSetting GetModel();
	}
}
