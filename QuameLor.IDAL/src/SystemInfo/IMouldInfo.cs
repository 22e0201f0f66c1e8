/*
 * Declares MouldInfo storage; a model can be fetched by string Name or by int id.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层MouldInfo
	/// </summary>
	public interface IMouldInfo
	{
		/// <summary>
		/// Looks up by name instead of by the int id used by GetModel.
		/// </summary>
		QuameLor.Model.SystemInfo.MouldInfo GetModelName(string Name);
		int Add(QuameLor.Model.SystemInfo.MouldInfo model);
		void Update(QuameLor.Model.SystemInfo.MouldInfo model);
		void Delete(int id);
		QuameLor.Model.SystemInfo.MouldInfo GetModel(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
