/*
 * Declares ProductUnit storage plus a name check and a list filtered by a where string.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductUnit
	/// </summary>
	public interface IProductUnit
	{
		int Update(QuameLor.Model.Product.ProductUnit model);
		void Delete(int id);
		QuameLor.Model.Product.ProductUnit GetModelID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
		int Add(QuameLor.Model.Product.ProductUnit model);
		/// <summary>
		/// Returns a bool for a given unit name, and nothing else about the matching row.
		/// </summary>
		bool ExistName(string name);
		System.Collections.Generic.List<QuameLor.Model.Product.ProductUnit> GetAll(string strWhere);
	}
}
