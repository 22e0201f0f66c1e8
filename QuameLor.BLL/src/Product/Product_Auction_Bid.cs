/*
 * Reads auction bids: the highest value of a named column among one product's bids, and a paged
 * list of bids, both forwarded to the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:Product_Auction_Bid(竞拍出价)
	/// </summary>
	public class Product_Auction_Bid
	{
		private readonly IProduct_Auction_Bid dal = DataAccess.CreateProduct_Auction_Bid();

		/// <summary>
		/// 某商品出价记录中一列的最大值（没有出价时为空字符串）
		/// </summary>
		public string maxValues(string columnName, string productid)
		{
			return dal.maxValues(columnName, productid);
		}

		/// <summary>
		/// 出价记录（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByPage()
		{
			return dal.GetListByPage();
		}
	}
}
