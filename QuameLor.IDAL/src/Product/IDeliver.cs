/*
 * Declares the Deliver contract: a lookup by int id, a full list, a paged list, deletion by a
 * string id and single-column updates.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Deliver
	/// </summary>
	public interface IDeliver
	{
		QuameLor.Model.Product.Deliver GetModelByID(int id);
		System.Collections.Generic.List<QuameLor.Model.Product.Deliver> GetAll();
		QuameLor.Common.DataBase.DataByPage GetList();
		void Delete(string id);
		int Amend(int id, string columnName, object value);
	}
}
