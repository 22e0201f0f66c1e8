/*
 * Declares a single MemberAccount lookup keyed by a string UPwd.
 */
namespace QuameLor.IDAL.ShopAalliance.Member
{
	/// <summary>
	/// 接口层MemberAccount
	/// </summary>
	public interface IMemberAccount
	{
		QuameLor.Model.ShopAalliance.Member.MemberAccount GetPwdModel(string UPwd);
	}
}
