/*
 * Declares ThumbnailsSetting add, update and a parameterless GetModel.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ThumbnailsSetting
	/// </summary>
	public interface IThumbnailsSetting
	{
		int Add(QuameLor.Model.SystemInfo.ThumbnailsSetting model);
		void Update(QuameLor.Model.SystemInfo.ThumbnailsSetting model);
		QuameLor.Model.SystemInfo.ThumbnailsSetting GetModel();
	}
}
