/*
 * Data-access contract for Collection models; one GetModelByID form also matches a uid, and
 * GetList takes where-clause text.
 */
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Collection
	/// </summary>
	public interface ICollection
	{
		int Add(QuameLor.Model.Accessories.Collection model);
		void Delete(string id);
		QuameLor.Model.Accessories.Collection GetModelByID(int id);
		QuameLor.Model.Accessories.Collection GetModelByID(int collectionId, int uid);
		QuameLor.Common.DataBase.DataByPage GetList(string strWhere);
	}
}
