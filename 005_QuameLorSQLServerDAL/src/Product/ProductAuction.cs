using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:ProductAuction(商品竞拍)
	/// </summary>
	public class ProductAuction:IProductAuction
	{
		#region IProductAuction 成员

		/// <summary>
		/// 商品最新的一次竞拍（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductAuction GetModelProductID(int ProductId)
		{
			QuameLor.Model.Product.ProductAuction model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,productid,productName,auctionname,description,starttime,endtime,price,pricerange,deposit,PutoutID,PutoutTypeID from mx_productauction ");
			strSql.Append(" where productid=@productid order by id desc");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4)};
			parameters[0].Value = ProductId;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProductAuction();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.ProductID = Convert.ToInt32(dataReader["productid"]);
					model.ProductName = Convert.ToString(dataReader["productName"]);
					model.AuctionName = Convert.ToString(dataReader["auctionname"]);
					model.Description = Convert.ToString(dataReader["description"]);
					model.StartTime = Convert.ToDateTime(dataReader["starttime"]);
					model.EndTime = Convert.ToDateTime(dataReader["endtime"]);
					model.Price = Convert.ToDecimal(dataReader["price"]);
					model.PriceRange = Convert.ToDecimal(dataReader["pricerange"]);
					model.Deposit = Convert.ToDecimal(dataReader["deposit"]);
					model.PutoutID = Convert.ToInt32(dataReader["PutoutID"]);
					model.PutoutTypeID = Convert.ToInt32(dataReader["PutoutTypeID"]);
				}
			}
			return model;
		}
		#endregion
	}
}
