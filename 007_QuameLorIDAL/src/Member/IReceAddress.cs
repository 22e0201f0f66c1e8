namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层ReceAddress
	/// </summary>
	public interface IReceAddress
	{
	}
}
