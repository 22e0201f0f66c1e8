namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Integral
	/// </summary>
	public interface IIntegral
	{
	}
}
