/*
 * Contract for storing UserInfoNote models; Add is its only operation.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层UserInfoNote
	/// </summary>
	public interface IUserInfoNote
	{
		int Add(QuameLor.Model.Member.UserInfoNote model);
	}
}
