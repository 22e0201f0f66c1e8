/*
 * Keeps auction records for products in mx_productauction behind the IProductAuction contract. Add
 * and Update both take their twelve parameters from the private ValueParas, and the two
 * single-record lookups map the same column list into QuameLor.Model.Product.ProductAuction,
 * returning null when nothing matches. Delete turns a comma list into numbered parameters, and
 * GetList gives a paging query to DataByPage and runs it.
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
			// When a product has several auctions, order by id desc with top 1 picks the one with
			// the highest id.
			QuameLor.Model.Product.ProductAuction model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,productid,productName,auctionname,description,starttime,endtime,price,pricerange,deposit,PutoutID,PutoutTypeID from mx_productauction ");
			strSql.Append(" where productid=@productid order by id desc");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4)};
			parameters[0].Value = ProductId;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// Columns are read by name, so their order in the select list does not matter
				// here.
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

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductAuction GetModelID(int id)
		{
			// Same mapping as GetModelProductID, but loaded through a DataSet; Tables[0] holds at
			// most one row because of top 1.
			QuameLor.Model.Product.ProductAuction model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,productid,productName,auctionname,description,starttime,endtime,price,pricerange,deposit,PutoutID,PutoutTypeID from mx_productauction ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
			if (ds.Tables[0].Rows.Count > 0)
			{
				DataRow row = ds.Tables[0].Rows[0];
				model = new QuameLor.Model.Product.ProductAuction();
				model.ID = Convert.ToInt32(row["id"]);
				model.ProductID = Convert.ToInt32(row["productid"]);
				model.ProductName = Convert.ToString(row["productName"]);
				model.AuctionName = Convert.ToString(row["auctionname"]);
				model.Description = Convert.ToString(row["description"]);
				model.StartTime = Convert.ToDateTime(row["starttime"]);
				model.EndTime = Convert.ToDateTime(row["endtime"]);
				model.Price = Convert.ToDecimal(row["price"]);
				model.PriceRange = Convert.ToDecimal(row["pricerange"]);
				model.Deposit = Convert.ToDecimal(row["deposit"]);
				model.PutoutID = Convert.ToInt32(row["PutoutID"]);
				model.PutoutTypeID = Convert.ToInt32(row["PutoutTypeID"]);
			}
			return model;
		}

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductAuction model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_productauction(");
			strSql.Append("productid,productName,auctionname,description,starttime,endtime,price,pricerange,deposit,PutoutID,PutoutTypeID)");
			strSql.Append(" values (");
			strSql.Append("@productid,@productName,@auctionname,@description,@starttime,@endtime,@price,@pricerange,@deposit,@PutoutID,@PutoutTypeID)");
			strSql.Append(";select @@IDENTITY");
			// The @id parameter from ValueParas travels along unused by the insert text; the new
			// id comes from @@IDENTITY, with null mapped to 0.
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), ValueParas(model));
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}

		/// <summary>
		/// 更新一条数据，返回影响行数
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductAuction model)
		{
			// Returns the row count from ExecuteSql, so 0 means no row had id equal to model.ID.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_productauction set ");
			strSql.Append("productid=@productid,productName=@productName,auctionname=@auctionname,description=@description,");
			strSql.Append("starttime=@starttime,endtime=@endtime,price=@price,pricerange=@pricerange,deposit=@deposit,");
			strSql.Append("PutoutID=@PutoutID,PutoutTypeID=@PutoutTypeID");
			strSql.Append(" where id=@id ");
			return SQLServerHelper.ExecuteSql(strSql.ToString(), ValueParas(model));
		}

		/// <summary>
		/// 删除数据（id 可为逗号分隔的多个编号）
		/// </summary>
		public void Delete(string id)
		{
			// Empty entries are dropped by the split, and a null id becomes an empty string and so
			// an empty array.
			string[] ids = (id ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_productauction ");
			// The list starts with a literal 0 so the IN list is never empty: with no ids the
			// statement ends in "in (0)".
			strSql.Append(" where id in (0");
			SqlParameter[] parameters = new SqlParameter[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				int value;
				// A part that does not parse leaves value at 0, so it becomes a match on id 0
				// instead of being skipped; "3,x,5" gives "in (0,@id0,@id1,@id2)" with 3, 0 and 5.
				int.TryParse(ids[i].Trim(), out value);
				strSql.Append(",@id" + i);
				parameters[i] = new SqlParameter("@id" + i, SqlDbType.Int, 4);
				parameters[i].Value = value;
			}
			strSql.Append(")");
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public DataByPage GetList()
		{
			// Unfiltered page of auctions, highest id first; GetRecordSetByPage runs before the
			// object is returned.
			DataByPage data = new DataByPage();
			data.Sql = "[select] * [from] mx_productauction [where] 1=1 [order by] id desc";
			data.GetRecordSetByPage();
			return data;
		}

		private SqlParameter[] ValueParas(QuameLor.Model.Product.ProductAuction model)
		{
			// Positions are fixed: the assignments below index by position, from @id at 0 to
			// @PutoutTypeID at 11.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@productName", SqlDbType.NVarChar,200),
					new SqlParameter("@auctionname", SqlDbType.NVarChar,200),
					new SqlParameter("@description", SqlDbType.NVarChar,2000),
					new SqlParameter("@starttime", SqlDbType.DateTime),
					new SqlParameter("@endtime", SqlDbType.DateTime),
					new SqlParameter("@price", SqlDbType.Decimal,9),
					new SqlParameter("@pricerange", SqlDbType.Decimal,9),
					new SqlParameter("@deposit", SqlDbType.Decimal,9),
					new SqlParameter("@PutoutID", SqlDbType.Int,4),
					new SqlParameter("@PutoutTypeID", SqlDbType.Int,4)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.ProductID;
			// Null strings are sent as empty strings; dates and amounts are sent as the model
			// holds them.
			parameters[2].Value = model.ProductName ?? "";
			parameters[3].Value = model.AuctionName ?? "";
			parameters[4].Value = model.Description ?? "";
			parameters[5].Value = model.StartTime;
			parameters[6].Value = model.EndTime;
			parameters[7].Value = model.Price;
			parameters[8].Value = model.PriceRange;
			parameters[9].Value = model.Deposit;
			parameters[10].Value = model.PutoutID;
			parameters[11].Value = model.PutoutTypeID;
			return parameters;
		}
		#endregion
	}
}
