namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Leaveword
	/// </summary>
	public interface ILeaveword
	{
	}
}
