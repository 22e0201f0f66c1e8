/*
 * Declares MouldType storage whose list comes back as a plain DataTable.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层MouldType
	/// </summary>
	public interface IMouldType
	{
		int Add(QuameLor.Model.SystemInfo.MouldType model);
		void Update(QuameLor.Model.SystemInfo.MouldType model);
		void Delete(int id);
		QuameLor.Model.SystemInfo.MouldType GetModel(int id);
		/// <summary>
		/// Returns a DataTable rather than the DataByPage used by most lists here.
		/// </summary>
		System.Data.DataTable GetList();
	}
}
