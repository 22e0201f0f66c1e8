namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层Provinces
	/// </summary>
	public interface IProvinces
	{
	}
}
