namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Mailinfo
	/// </summary>
	public interface IMailinfo
	{
	}
}
