/*
 * Reads and writes delivery-method rows in mx_deliver through SQLServerHelper. The single lookup
 * and the enabled-method list map each reader row onto a new model by column name. Paging goes
 * through a DataByPage that is given a bracket-keyword query. Delete and the single-column update
 * each run one parameterized statement keyed on id. No state is kept between calls.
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
	/// 数据访问类:Deliver(配送方式)
	/// </summary>
	public class Deliver:IDeliver
	{
		#region IDeliver 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.Deliver GetModelByID(int id)
		{
			// Stays null unless the reader yields a row, so a missing id and a null reader both
			// give the caller null.
			QuameLor.Model.Product.Deliver model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,name,description,inceptprice,isused from mx_deliver ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// Only the first row is read, and the query already limits the result with top 1.
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.Deliver();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Description = Convert.ToString(dataReader["description"]);
					// Convert.ToDecimal and Convert.ToInt32 throw on a DBNull column, so these
					// columns must hold values for a row to load; Convert.ToString turns DBNull
					// into an empty string.
					model.InceptPrice = Convert.ToDecimal(dataReader["inceptprice"]);
					model.IsUsed = Convert.ToInt32(dataReader["isused"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 启用的配送方式（按排序）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.Deliver> GetAll()
		{
			System.Collections.Generic.List<QuameLor.Model.Product.Deliver> list = new System.Collections.Generic.List<QuameLor.Model.Product.Deliver>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,name,description,inceptprice,isused from mx_deliver ");
			// Only rows with isused equal to 1 are returned, ordered by sort and then id, so
			// methods sharing a sort value keep a fixed order; an empty table gives an empty list,
			// not null.
			strSql.Append(" where isused=1 order by sort asc,id asc ");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Product.Deliver model = new QuameLor.Model.Product.Deliver();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Description = Convert.ToString(dataReader["description"]);
					model.InceptPrice = Convert.ToDecimal(dataReader["inceptprice"]);
					model.IsUsed = Convert.ToInt32(dataReader["isused"]);
					list.Add(model);
				}
			}
			return list;
		}

		/// <summary>
		/// 分页获取配送方式列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			// Sql must be set before GetRecordSetByPage is called; here every row is included,
			// ordered by sort only.
			list.Sql = "[select] * [from] mx_deliver [where] 1=1 [order by] sort asc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			// Convert.ToInt32 throws on text that is not an integer, so a bad id fails before any
			// SQL runs; a null string converts to 0.
			parameters[0].Value = Convert.ToInt32(id);
			SQLServerHelper.ExecuteSql("delete from mx_deliver where id=@id ", parameters);
		}

		/// <summary>
		/// 更新一个字段，返回受影响的行数
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_deliver set ");
			// 列名不能作参数，加方括号并把 "]" 写成 "]]"
			strSql.Append("[" + (columnName ?? string.Empty).Replace("]", "]]") + "]=@Value");
			strSql.Append(" where id=@id ");
			// @Value keeps the type SqlParameter infers from value, while @id is fixed as a 4-byte
			// int.
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[1].Value = id;
			// The count returned is whatever ExecuteSql reports for the update.
			return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		#endregion
	}
}
