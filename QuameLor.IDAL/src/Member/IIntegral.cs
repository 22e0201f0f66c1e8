/*
 * Contract for Integral records: add one, delete by id text, and list by where text.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Integral
	/// </summary>
	public interface IIntegral
	{
		QuameLor.Common.DataBase.DataByPage GetList(string strWhere);
		void Delete(string id);
		int Add(QuameLor.Model.Member.Integral model);
	}
}
