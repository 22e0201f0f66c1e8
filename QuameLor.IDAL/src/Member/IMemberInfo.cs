/*
 * Contract for reading a MemberInfo model by UID and saving it back.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberInfo
	/// </summary>
	public interface IMemberInfo
	{
		QuameLor.Model.Member.MemberInfo GetModel(int UID);
		void Update(QuameLor.Model.Member.MemberInfo model);
	}
}
