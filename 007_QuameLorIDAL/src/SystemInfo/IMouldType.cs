namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层MouldType
	/// </summary>
	public interface IMouldType
	{
	}
}
