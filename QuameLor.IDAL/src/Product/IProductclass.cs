/*
 * Declares read-only Productclass queries: lookups, child lists by fatherid, name and partial data
 * tables, and a paged list.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Productclass
	/// </summary>
	public interface IProductclass
	{
		QuameLor.Model.Product.Productclass GetModelID(int cid);
		/// <summary>
		/// Takes a product id and a type string and returns a Productclass model rather than a
		/// number.
		/// </summary>
		QuameLor.Model.Product.Productclass GetPriceById(int proId, string type);
		System.Data.DataTable GetFatherList(int fatherid);
		System.Data.DataTable GetMoreThanClassName(string strId);
		System.Data.DataTable GetPartData(string StrID);
		QuameLor.Common.DataBase.DataByPage GetCList();
	}
}
