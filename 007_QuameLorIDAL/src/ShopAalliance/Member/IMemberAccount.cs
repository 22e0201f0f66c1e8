namespace QuameLor.IDAL.ShopAalliance.Member
{
	/// <summary>
	/// 接口层MemberAccount
	/// </summary>
	public interface IMemberAccount
	{
	}
}
