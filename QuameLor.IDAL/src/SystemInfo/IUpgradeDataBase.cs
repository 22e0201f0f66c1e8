namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层UpgradeDataBase
	/// </summary>
	public interface IUpgradeDataBase
	{
	}
}
