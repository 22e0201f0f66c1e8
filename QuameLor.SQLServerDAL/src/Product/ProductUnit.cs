/*
 * Manages the mx_productunit table of unit names with a sort order, using parameterized commands
 * sent through SQLServerHelper. Add and Update store an empty string when Name is null, and
 * ExistName counts rows with a given name. Reads map id, name and sort into ProductUnit models one
 * at a time or as a filtered list, and there is also a DataByPage listing ordered by sort.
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
	/// 数据访问类:ProductUnit(商品单位)
	/// </summary>
	public class ProductUnit:IProductUnit
	{
		#region IProductUnit 成员

		/// <summary>
		/// 更新一条数据，返回受影响的行数
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductUnit model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_productunit set ");
			strSql.Append("name=@name,sort=@sort");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,50),
					new SqlParameter("@sort", SqlDbType.Int,4)};
			parameters[0].Value = model.ID;
			// A null Name is stored as an empty string, because a SqlParameter whose Value is null
			// is treated as not supplied.
			parameters[1].Value = model.Name ?? string.Empty;
			parameters[2].Value = model.Sort;
			return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			SQLServerHelper.ExecuteSql("delete from mx_productunit where id=@id ", parameters);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductUnit GetModelID(int id)
		{
			QuameLor.Model.Product.ProductUnit model = null;
			StringBuilder strSql = new StringBuilder();
			// top 1 limits the read to one row.
			strSql.Append("select  top 1 id,name,sort from mx_productunit ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// A null reader and an empty result both leave model null.
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProductUnit();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Sort = Convert.ToInt32(dataReader["sort"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 分页获取单位列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			// Uses the same bracketed-keyword format as the other DataByPage listings, with the
			// default page size.
			list.Sql = "[select] * [from] mx_productunit [where] 1=1 [order by] sort asc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductUnit model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_productunit(name,sort)");
			strSql.Append(" values (@name,@sort)");
			// @@IDENTITY returns the last identity value produced on this connection, which
			// GetSingle reads back; a null result becomes 0.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,50),
					new SqlParameter("@sort", SqlDbType.Int,4)};
			parameters[0].Value = model.Name ?? string.Empty;
			parameters[1].Value = model.Sort;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 是否已有该名称的单位
		/// </summary>
		public bool ExistName(string name)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,50)};
			// A null name is checked as an empty name.
			parameters[0].Value = name ?? string.Empty;
			// count(1) counts the matching rows, so one or more duplicates give true;
			// Convert.ToInt32 turns a null result into 0.
			return Convert.ToInt32(SQLServerHelper.GetSingle("select count(1) from mx_productunit where name=@name", parameters)) > 0;
		}

		/// <summary>
		/// 按条件获取单位列表
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProductUnit> GetAll(string strWhere)
		{
			System.Collections.Generic.List<QuameLor.Model.Product.ProductUnit> list = new System.Collections.Generic.List<QuameLor.Model.Product.ProductUnit>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,name,sort from mx_productunit ");
			if (!string.IsNullOrEmpty(strWhere))
			{
				// strWhere is appended as raw SQL after where; a null or empty strWhere returns
				// every unit.
				strSql.Append(" where " + strWhere);
			}
			strSql.Append(" order by sort asc");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				// Testing for null in the loop condition means a null reader ends with an empty
				// list.
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Product.ProductUnit model = new QuameLor.Model.Product.ProductUnit();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Sort = Convert.ToInt32(dataReader["sort"]);
					list.Add(model);
				}
			}
			return list;
		}
		#endregion
	}
}
