namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层UserinAndExp
	/// </summary>
	public interface IUserinAndExp
	{
	}
}
