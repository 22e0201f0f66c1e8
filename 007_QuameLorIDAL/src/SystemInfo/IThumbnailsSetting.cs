namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ThumbnailsSetting
	/// </summary>
	public interface IThumbnailsSetting
	{
	}
}
