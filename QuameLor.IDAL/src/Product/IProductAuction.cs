/*
 * Declares ProductAuction lookups by product id or by record id, plus add, update, deletion by
 * string id and a paged list.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductAuction
	/// </summary>
	public interface IProductAuction
	{
		QuameLor.Model.Product.ProductAuction GetModelProductID(int ProductId);
		QuameLor.Model.Product.ProductAuction GetModelID(int id);
		int Add(QuameLor.Model.Product.ProductAuction model);
		/// <summary>
		/// Update returns an int, unlike the void Update methods declared for several other models.
		/// </summary>
		int Update(QuameLor.Model.Product.ProductAuction model);
		void Delete(string id);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
