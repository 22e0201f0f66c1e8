/*
 * Reads and writes rows of the mx_productbrand table for the IProductBrand contract, returning
 * ProductBrand models, DataTable rows or DataByPage pages. Single-row reads and all writes go
 * through SQLServerHelper with SqlParameter arrays. Add and Update both take their eight typed
 * parameters from ValueParas, so the two statements bind the same names. The paged lists only put
 * a SQL string with bracketed clause markers on a new DataByPage and call its GetRecordSetByPage.
 * The class holds no fields, so its methods can be called in any order.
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
	/// 数据访问类:ProductBrand(商品品牌)
	/// </summary>
	public class ProductBrand:IProductBrand
	{
		#region IProductBrand 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductBrand GetModelID(int id)
		{
			QuameLor.Model.Product.ProductBrand model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 bid,cid,name,description,attirbute,image,isrecommend,sort from mx_productbrand ");
			strSql.Append(" where bid=@bid ");
			SqlParameter[] parameters = {
					new SqlParameter("@bid", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// The helper's reader is checked for null before Read, so a missing reader is
				// handled the same way as an empty result and the method returns the null model.
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProductBrand();
					// Convert.ToString turns a NULL column into an empty string. The
					// Convert.ToInt32 calls for bid, isrecommend and sort throw on NULL, so those
					// three columns must hold values.
					model.ID = Convert.ToInt32(dataReader["bid"]);
					model.CID = Convert.ToString(dataReader["cid"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Description = Convert.ToString(dataReader["description"]);
					model.Attirbute = Convert.ToString(dataReader["attirbute"]);
					model.Images = Convert.ToString(dataReader["image"]);
					model.Isrecommend = Convert.ToInt32(dataReader["isrecommend"]);
					model.Sort = Convert.ToInt32(dataReader["sort"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 分页获取品牌列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			// The outer clauses use bracketed markers that DataByPage reads. Rows come sorted by
			// sort ascending, and no PageSize is set, so DataByPage keeps whatever page size it
			// already has.
			list.Sql = "[select] * [from] mx_productbrand [where] 1=1 [order by] sort asc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 分页获取品牌列表（Conditions 以 " and " 开头）
		/// </summary>
		public DataByPage GetList(string orderfield, int pagesize, string Conditions)
		{
			DataByPage list = new DataByPage();
			// Conditions is spliced right after 1=1, and orderfield goes after the order marker as
			// written, so orderfield must be a complete ORDER BY list such as "sort asc". PageSize
			// is set before GetRecordSetByPage runs the fetch.
			list.Sql = "[select] * [from] mx_productbrand [where] 1=1 " + Conditions + " [order by] " + orderfield;
			list.PageSize = pagesize;
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 某分类的品牌
		/// </summary>
		public DataTable GetBrandList(string cid)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select bid,cid,name,description,attirbute,image,isrecommend,sort from mx_productbrand ");
			strSql.Append(" where cid=@cid order by sort asc");
			SqlParameter[] parameters = {
					new SqlParameter("@cid", SqlDbType.VarChar,100)};
			// A null cid is sent as an empty string, which matches only brands stored with an
			// empty cid. Rows arrive sorted by sort ascending in the first table of the DataSet.
			parameters[0].Value = cid ?? string.Empty;
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}

		/// <summary>
		/// 增加一条数据，返回新的 bid
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductBrand model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_productbrand(");
			strSql.Append("cid,name,description,attirbute,image,isrecommend,sort)");
			strSql.Append(" values (");
			strSql.Append("@cid,@name,@description,@attirbute,@image,@isrecommend,@sort)");
			// The insert and the identity select run as one batch, so GetSingle gets the new bid
			// as its scalar. ValueParas also supplies @bid, which the insert text does not name.
			strSql.Append(";select @@IDENTITY");
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), ValueParas(model));
			// A null scalar maps to 0; otherwise Convert.ToInt32 turns the numeric identity into
			// an int.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 更新一条数据，返回受影响的行数
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductBrand model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_productbrand set ");
			// Every column except bid is overwritten from the model, so any field left unset is
			// cleared. Through ValueParas a null string becomes empty text and a null CID becomes
			// "0".
			strSql.Append("cid=@cid,name=@name,description=@description,attirbute=@attirbute,image=@image,isrecommend=@isrecommend,sort=@sort");
			strSql.Append(" where bid=@bid ");
			// Returns 0 when no row has model.ID as its bid.
			return SQLServerHelper.ExecuteSql(strSql.ToString(), ValueParas(model));
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@bid", SqlDbType.Int,4)};
			parameters[0].Value = id;
			// The affected-row count is not returned, so deleting a bid that does not exist is not
			// reported.
			SQLServerHelper.ExecuteSql("delete from mx_productbrand where bid=@bid ", parameters);
		}

		/// <summary>
		/// 更新一个字段，返回受影响的行数
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_productbrand set ");
			// 列名不能作参数，加方括号并把 "]" 写成 "]]"
			strSql.Append("[" + (columnName ?? string.Empty).Replace("]", "]]") + "]=@Value");
			strSql.Append(" where bid=@bid ");
			// @Value is built from only a name and an object, so its SQL type is inferred from the
			// runtime type of value. @bid is explicitly typed as Int.
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@bid", SqlDbType.Int,4)};
			parameters[1].Value = id;
			return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		private SqlParameter[] ValueParas(QuameLor.Model.Product.ProductBrand model)
		{
			// Index order is fixed: 0 is @bid, then cid, name, description, attirbute, image,
			// isrecommend and sort. Null strings are replaced, so no parameter carries a null
			// Value. CID falls back to "0" and the text fields fall back to the empty string.
			SqlParameter[] parameters = {
					new SqlParameter("@bid", SqlDbType.Int,4),
					new SqlParameter("@cid", SqlDbType.VarChar,100),
					new SqlParameter("@name", SqlDbType.NVarChar,100),
					new SqlParameter("@description", SqlDbType.NVarChar,2000),
					new SqlParameter("@attirbute", SqlDbType.VarChar,100),
					new SqlParameter("@image", SqlDbType.VarChar,200),
					new SqlParameter("@isrecommend", SqlDbType.Int,4),
					new SqlParameter("@sort", SqlDbType.Int,4)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.CID ?? "0";
			parameters[2].Value = model.Name ?? string.Empty;
			parameters[3].Value = model.Description ?? string.Empty;
			parameters[4].Value = model.Attirbute ?? string.Empty;
			parameters[5].Value = model.Images ?? string.Empty;
			parameters[6].Value = model.Isrecommend;
			parameters[7].Value = model.Sort;
			return parameters;
		}
		#endregion
	}
}
