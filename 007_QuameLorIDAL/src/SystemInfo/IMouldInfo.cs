namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层MouldInfo
	/// </summary>
	public interface IMouldInfo
	{
	}
}
