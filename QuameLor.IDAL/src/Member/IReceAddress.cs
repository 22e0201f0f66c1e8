/*
 * Data-access contract for ReceAddress models; unlike most of these contracts, GetAll filters its
 * model list by a where text.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层ReceAddress
	/// </summary>
	public interface IReceAddress
	{
		int Add(QuameLor.Model.Member.ReceAddress model);
		void Amend(QuameLor.Model.Member.ReceAddress model);
		void Delete(string id);
		QuameLor.Model.Member.ReceAddress GetModelByID(int id);
		System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> GetAll(string strWhere);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
