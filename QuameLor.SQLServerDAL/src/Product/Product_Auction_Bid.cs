/*
 * Reads the auction bid table: one method returns the largest value of a caller-named column among
 * one product's bids, and the other returns every bid, newest first, as a DataByPage.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:Product_Auction_Bid(竞拍出价)
	/// </summary>
	public class Product_Auction_Bid:IProduct_Auction_Bid
	{
		#region IProduct_Auction_Bid 成员

		/// <summary>
		/// 某商品出价记录中一列的最大值（没有出价时为空字符串）
		/// </summary>
		public string maxValues(string columnName, string productid)
		{
			StringBuilder strSql = new StringBuilder();
			// The column name is wrapped in brackets with every ] doubled, so "a]b" becomes [a]]b]
			// and stays one identifier; a null name is treated as empty.
			strSql.Append("select max([" + (columnName ?? "").Replace("]", "]]") + "]) from mx_product_auction_bid ");
			strSql.Append(" where productid=@productid ");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4)};
			int id;
			// A productid that does not parse leaves id at 0, so the query then filters on
			// productid 0.
			int.TryParse(productid, out id);
			parameters[0].Value = id;
			return Convert.ToString(SQLServerHelper.GetSingle(strSql.ToString(), parameters));
		}

		/// <summary>
		/// 出价记录（分页）
		/// </summary>
		public DataByPage GetListByPage()
		{
			DataByPage data = new DataByPage();
			data.Sql = "[select] * [from] mx_product_auction_bid [where] 1=1 [order by] id desc";
			data.GetRecordSetByPage();
			return data;
		}
		#endregion
	}
}
