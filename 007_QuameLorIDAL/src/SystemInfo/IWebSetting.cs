namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层WebSetting
	/// </summary>
	public interface IWebSetting
	{
	}
}
