/*
 * Declares TerraceManage reads: one model by int id or all as a typed List.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层TerraceManage
	/// </summary>
	public interface ITerraceManage
	{
		QuameLor.Model.SystemInfo.TerraceManage GetModelById(int id);
		System.Collections.Generic.List<QuameLor.Model.SystemInfo.TerraceManage> GetAll();
	}
}
