/*
 * Contract for storing UserinAndExp models; Add is its only operation.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层UserinAndExp
	/// </summary>
	public interface IUserinAndExp
	{
		int Add(QuameLor.Model.Member.UserinAndExp model);
	}
}
