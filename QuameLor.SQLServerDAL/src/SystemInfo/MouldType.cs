/*
 * Maintains template categories in mx_mouldtype. Unlike the reader-based classes, lookups go
 * through SQLServerHelper.Query and read the first table of the result. DataRowToModel turns a row
 * into a MouldType model, and Add and Update share the private ValueParas.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:MouldType(模型类别)
	/// </summary>
	public class MouldType:IMouldType
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据，返回新的 Id
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.MouldType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_mouldtype(");
			strSql.Append("Name,Description,AddTime)");
			strSql.Append(" values (");
			strSql.Append("@Name,@Description,@AddTime)");
			strSql.Append(";select @@IDENTITY");
			// ValueParas also sends @Id, which the insert does not use. The trailing select
			// @@IDENTITY yields the new Id, or 0 when null.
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
		/// 更新一条数据（不改添加时间）
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.MouldType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_mouldtype set ");
			strSql.Append("Name=@Name,");
			// AddTime is left out of the SET list, so it keeps the value written by Add even
			// though @AddTime is still passed.
			strSql.Append("Description=@Description");
			strSql.Append(" where Id=@Id ");
			SQLServerHelper.ExecuteSql(strSql.ToString(), ValueParas(model));
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_mouldtype ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MouldType GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 Id,Name,Description,AddTime from mx_mouldtype ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			// The first table of the query result holds the single matching row, or none.
			DataTable table = SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
			// An empty table means the id does not exist, and the method reports that as null.
			if (table.Rows.Count == 0)
			{
				return null;
			}
			return DataRowToModel(table.Rows[0]);
		}

		/// <summary>
		/// 全部模型类别（Id,Name,Description,AddTime）
		/// </summary>
		public DataTable GetList()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,Name,Description,AddTime from mx_mouldtype ");
			strSql.Append(" order by Id asc");
			// Returns the DataTable itself, ordered by Id; with no rows it is an empty table.
			return SQLServerHelper.Query(strSql.ToString()).Tables[0];
		}

		#endregion  BasicMethod

		#region
		/// <summary>
		/// Name and Description use ToString, which turns NULL into an empty string, while Id and
		/// AddTime throw if NULL.
		/// </summary>
		private QuameLor.Model.SystemInfo.MouldType DataRowToModel(DataRow row)
		{
			QuameLor.Model.SystemInfo.MouldType model = new QuameLor.Model.SystemInfo.MouldType();
			model.Id = Convert.ToInt32(row["Id"]);
			model.Name = row["Name"].ToString();
			model.Description = row["Description"].ToString();
			model.AddTime = Convert.ToDateTime(row["AddTime"]);
			return model;
		}

		private SqlParameter[] ValueParas(QuameLor.Model.SystemInfo.MouldType model)
		{
			// Name is NVarChar 50 and Description NVarChar 500. The insert relies on the caller
			// having set AddTime on the model.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Description", SqlDbType.NVarChar,500),
					new SqlParameter("@AddTime", SqlDbType.DateTime)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Description;
			parameters[3].Value = model.AddTime;
			return parameters;
		}
		#endregion
	}
}
