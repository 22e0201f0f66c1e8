/*
 * Declares ProductAlbum operations: add, deletion of one entry by int id, deletion of all entries
 * by a string productid, and lookups.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductAlbum
	/// </summary>
	public interface IProductAlbum
	{
		int Add(QuameLor.Model.Product.ProductAlbum model);
		void Delete(int id);
		void DelAll(string productid);
		QuameLor.Model.Product.ProductAlbum GetModelID(int id);
		/// <summary>
		/// Takes productid as an int, while DelAll takes it as a string.
		/// </summary>
		System.Data.DataTable GetProAlbumAll(int productid);
	}
}
