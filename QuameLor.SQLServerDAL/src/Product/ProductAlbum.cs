/*
 * Stores and reads product album images in mx_productalbum through the IProductAlbum contract.
 * Each method builds its own SQL and parameters and calls SQLServerHelper directly; a single
 * lookup maps a row into a QuameLor.Model.Product.ProductAlbum or returns null, and the
 * per-product read returns the rows as a DataTable.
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
	/// 数据访问类:ProductAlbum(商品相册)
	/// </summary>
	public class ProductAlbum:IProductAlbum
	{
		#region IProductAlbum 成员

		/// <summary>
		/// 增加一张相册图片
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductAlbum model)
		{
			// The column and parameter are spelled descriptoin and must stay matched to the table;
			// the model's Description is stored there.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_productalbum(productid,descriptoin,originaladdress,thumbnailaddress)");
			strSql.Append(" values (@productid,@descriptoin,@originaladdress,@thumbnailaddress)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@descriptoin", SqlDbType.NVarChar,200),
					new SqlParameter("@originaladdress", SqlDbType.VarChar,200),
					new SqlParameter("@thumbnailaddress", SqlDbType.VarChar,200)};
			parameters[0].Value = model.Productid;
			// Null text fields are stored as empty strings, so no null value is sent.
			parameters[1].Value = model.Description ?? "";
			parameters[2].Value = model.OriginalAddress ?? "";
			parameters[3].Value = model.ThumbnailAddress ?? "";
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// @@IDENTITY supplies the new id; a null scalar becomes 0.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 删除一张相册图片
		/// </summary>
		public void Delete(int id)
		{
			// Deletes at most the single row with that id; a missing id is not an error here.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_productalbum ");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除商品（编号逗号分隔）的全部相册图片
		/// </summary>
		public void DelAll(string productid)
		{
			// productid is a comma list; each part is trimmed and run through int.Parse, so "4, 9"
			// gives "in (4,9)", while a non-numeric part or a null string throws before any SQL
			// runs.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_productalbum ");
			strSql.Append(" where productid in (" + string.Join(",", Array.ConvertAll(productid.Split(','), s => int.Parse(s.Trim()).ToString())) + ")");
			SQLServerHelper.ExecuteSql(strSql.ToString());
		}

		/// <summary>
		/// 得到一张相册图片（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductAlbum GetModelID(int id)
		{
			// Stays null when no row matches, so callers must check for null.
			QuameLor.Model.Product.ProductAlbum model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,productid,descriptoin,originaladdress,thumbnailaddress from mx_productalbum ");
			strSql.Append(" where id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProductAlbum();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Productid = Convert.ToInt32(dataReader["productid"]);
					model.Description = Convert.ToString(dataReader["descriptoin"]);
					model.OriginalAddress = Convert.ToString(dataReader["originaladdress"]);
					model.ThumbnailAddress = Convert.ToString(dataReader["thumbnailaddress"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 商品的全部相册图片
		/// </summary>
		public DataTable GetProAlbumAll(int productid)
		{
			// Returns the first table of the query result, lowest id first; a product with no
			// images gives an empty table.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,productid,descriptoin,originaladdress,thumbnailaddress from mx_productalbum ");
			strSql.Append(" where productid=@productid order by id asc");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4)};
			parameters[0].Value = productid;
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}
		#endregion
	}
}
