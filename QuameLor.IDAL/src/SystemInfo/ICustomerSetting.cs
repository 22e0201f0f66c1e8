namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层CustomerSetting
	/// </summary>
	public interface ICustomerSetting
	{
	}
}
