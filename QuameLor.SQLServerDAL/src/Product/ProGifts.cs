/*
 * Handles the mx_progifts table for the IProGifts contract: reading one row's state, paging all
 * rows, deleting by a list of ids and changing a single column. Every value, including each id in
 * a delete, is bound as a SqlParameter rather than written into the statement text.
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
	/// 数据访问类:ProGifts(赠品)
	/// </summary>
	public class ProGifts:IProGifts
	{
		#region IProGifts 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProGifts GetModelByID(int id)
		{
			QuameLor.Model.Product.ProGifts model = null;
			StringBuilder strSql = new StringBuilder();
			// Only the state column is read, so the returned model carries State and nothing else.
			strSql.Append("select  top 1 state from mx_progifts ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProGifts();
					model.State = Convert.ToInt32(dataReader["state"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage data = new DataByPage();
			data.Sql = "[select] * [from] mx_progifts [where] 1=1 [order by] sort asc";
			data.GetRecordSetByPage();
			return data;
		}

		/// <summary>
		/// 删除数据（id 可为逗号分隔的多个编号）
		/// </summary>
		public void Delete(string id)
		{
			// The split drops empty entries, and a null id is treated as an empty string.
			string[] ids = (id ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_progifts ");
			// The list opens with 0, so the in clause stays valid when no ids are given.
			strSql.Append(" where id in (0");
			SqlParameter[] parameters = new SqlParameter[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				int value;
				// A part that fails to parse is still bound, as 0, because TryParse sets its out
				// value to 0 on failure; for "5,x" the statement becomes in (0,@id0,@id1) with the
				// values 5 and 0.
				int.TryParse(ids[i].Trim(), out value);
				strSql.Append(",@id" + i);
				parameters[i] = new SqlParameter("@id" + i, SqlDbType.Int, 4);
				parameters[i].Value = value;
			}
			strSql.Append(")");
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 按字段进行修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_progifts set ");
			// The column name is bracketed with any ] doubled, which is T-SQL identifier quoting;
			// the ExecuteSql result is returned directly.
			strSql.Append("[" + (columnName ?? "").Replace("]", "]]") + "]=@Value ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[1].Value = id;
			return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		#endregion
	}
}
