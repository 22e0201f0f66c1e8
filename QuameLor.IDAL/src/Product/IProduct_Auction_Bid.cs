/*
 * Declares two Product_Auction_Bid queries: a string-valued maxValues and a paged list.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Product_Auction_Bid
	/// </summary>
	public interface IProduct_Auction_Bid
	{
		/// <summary>
		/// Both the column name and productid are strings, and the result comes back as a string.
		/// </summary>
		string maxValues(string columnName, string productid);
		QuameLor.Common.DataBase.DataByPage GetListByPage();
	}
}
