/*
 * Declares ProductBrand lookup, paged listing, a per-cid brand table, and add, update, delete and
 * single-column amend.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductBrand
	/// </summary>
	public interface IProductBrand
	{
		QuameLor.Model.Product.ProductBrand GetModelID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
		/// <summary>
		/// This overload adds a sort field, a page size and a condition string to the parameterless
		/// GetList.
		/// </summary>
		QuameLor.Common.DataBase.DataByPage GetList(string orderfield, int pagesize, string Conditions);
		System.Data.DataTable GetBrandList(string cid);
		int Add(QuameLor.Model.Product.ProductBrand model);
		int Update(QuameLor.Model.Product.ProductBrand model);
		void Delete(int id);
		int Amend(int id, string columnName, object value);
	}
}
