/*
 * Contract for reading MemberRank models by id, as a DataTable, or through GetNextList from a
 * priority.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberRank
	/// </summary>
	public interface IMemberRank
	{
		QuameLor.Model.Member.MemberRank GetModel(int id);
		System.Collections.Generic.List<QuameLor.Model.Member.MemberRank> GetNextList(int priority);
		System.Data.DataTable GetList();
	}
}
