/*
 * Maintains bank account rows in mx_bankinfo. Add and the full Amend share ValueParas, which turns
 * a model into one fixed set of typed parameters, and Add also reads back the new identity. Delete
 * accepts a comma-separated id list, and the second Amend overwrites a single named column, using
 * UpdateWhereSequel for its WHERE clause. The read methods map columns by position into BankInfo
 * models, as whole lists or through DataByPage paging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
using System.Data;
using QuameLor.Common;
using QuameLor.Model.SystemInfo;

namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	///     数据访问类:BankInfo 银行账户
	/// </summary>
	public class BankInfo : IBankInfo
	{
		/// <summary>
		///     新增
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.BankInfo model)
		{
			// ValueParas also supplies @id, which the insert text never references.
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(model);
			
			var strSql = new StringBuilder();
			strSql.Append("insert into mx_bankinfo(");
			strSql.Append("[bankname],[banklogo],[adddate],[adminid],[sort],[state])");
			strSql.Append(" values (");
			strSql.Append("@bankname,@banklogo,@adddate,@adminid,@sort,@state)");
			// Ending the batch with select @@IDENTITY makes the scalar result the last identity
			// generated in the session, normally the new row's id. A null result becomes 0.
			strSql.Append(";select @@IDENTITY");
			
			var obj = QuameLor.Common.DataBase.SQLServerHelper.GetSingle(strSql.ToString(), parameters);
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
		///    删除
		/// </summary>
		public void Delete(string id)
		{
			var idParameters = new List<SqlParameter>();
			var idNames = new List<string>();
			// Each comma-separated part is trimmed of spaces and single quotes and kept only if it
			// parses as an int; "1, '2',x" yields 1 and 2 and drops x.
			foreach (var part in (id ?? string.Empty).Split(','))
			{
				int idValue;
				if (int.TryParse(part.Trim().Trim('\''), out idValue))
				{
					// Names are numbered by how many ids were kept, giving @id0, @id1 with no
					// gaps, so the IN list below reads (@id0,@id1).
					var name = "@id" + idParameters.Count;
					idNames.Add(name);
					idParameters.Add(new SqlParameter(name, idValue));
				}
			}
			// With no usable id nothing is sent, which also avoids building an empty IN ().
			if (idParameters.Count == 0)
			{
				return;
			}

			var strSql = new StringBuilder();
		    strSql.Append("delete from mx_bankinfo ");
		    strSql.Append(" where [id] in (" + string.Join(",", idNames) + ") ");
			
			QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(), idParameters.ToArray());
		}

		/// <summary>
		///     修改
		/// </summary>
		public void Amend(QuameLor.Model.SystemInfo.BankInfo model)
		{
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(model);

			var strSql = new StringBuilder();
			strSql.Append("update mx_bankinfo set ");
			strSql.Append("[bankname]=@bankname,");
			strSql.Append("[banklogo]=@banklogo,");
			strSql.Append("[adddate]=@adddate,");
			strSql.Append("[adminid]=@adminid,");
			strSql.Append("[sort]=@sort,");
			strSql.Append("[state]=@state");
			strSql.Append(" where [id]=@id ");
			
			QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		///     按列名修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			var strSql = "Update [mx_bankinfo] set ";
			// The column name is wrapped in brackets with any ] doubled, so "a]b" becomes [a]]b].
			// The value always travels as @Value.
			strSql = strSql + "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";

			strSql += UpdateWhereSequel;

			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", id)
				};

			
			// Whatever ExecuteSql returns is converted to int, with null reported as 0.
			object obj = QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql, parameters);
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
		///     根据ID得到Model
		/// </summary>
		public QuameLor.Model.SystemInfo.BankInfo GetModelByID(int id)
		{
			
		    // Created before the query, so an unknown id yields a model with default fields
		    // instead of null, unlike the Article and MouldInfo lookups.
		    var model = new QuameLor.Model.SystemInfo.BankInfo();
			
			var strSql = new StringBuilder();
			strSql.Append("select  top 1 [id],[bankname],[banklogo],[adddate],[adminid],[sort],[state] from mx_bankinfo ");
			strSql.Append(" where [id]=@id ");
			
			SqlParameter[] parameters = (SqlParameter[]) ValueIDPara(id);

			using (SqlDataReader dataReader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					// Columns are read by position, so these indexes must follow the order of the
					// select list above.
					model.ID = Convert.ToInt32(dataReader[0]);
					model.BankName = Convert.ToString(dataReader[1]);
					model.BankLogo = Convert.ToString(dataReader[2]);
					model.AddDate = Convert.ToDateTime(dataReader[3]);
					model.AdminId = Convert.ToString(dataReader[4]);
					model.Sort = Convert.ToInt32(dataReader[5]);
					model.State = Convert.ToInt32(dataReader[6]);
				}
			}
			return model;
		}


		/// <summary>
		///     获得启用的数据列表
		/// </summary>
		public List<QuameLor.Model.SystemInfo.BankInfo> GetAll()
		{
			var strSql = new StringBuilder();
			strSql.Append(
				"select  [id],[bankname],[banklogo],[adddate],[adminid],[sort],[state] from mx_bankinfo ");
			// Only rows with state 1 are returned, in ascending sort order. An empty table gives
			// an empty list, never null.
			strSql.Append(" where 1=1 and [state]=1");

			strSql.Append(" order by sort asc");

		    var list = new List<QuameLor.Model.SystemInfo.BankInfo>();
			using (SqlDataReader dataReader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
					    var model = new QuameLor.Model.SystemInfo.BankInfo();
					    model.ID = Convert.ToInt32(dataReader[0]);
						model.BankName = Convert.ToString(dataReader[1]);
						model.BankLogo = Convert.ToString(dataReader[2]);
						model.AddDate = Convert.ToDateTime(dataReader[3]);
						model.AdminId = Convert.ToString(dataReader[4]);
						model.Sort = Convert.ToInt32(dataReader[5]);
						model.State = Convert.ToInt32(dataReader[6]);

						list.Add(model);
					}
				}
			}
			return list;
		}

		/// <summary>
		///     按条件获得数据列表
		/// </summary>
		public List<QuameLor.Model.SystemInfo.BankInfo> GetAll(string strWhere)
		{
			var strSql = new StringBuilder();
			strSql.Append("select  [id],[bankname],[banklogo],[adddate],[adminid],[sort],[state] from mx_bankinfo ");
			// strWhere is a bare condition without the WHERE keyword; null or empty returns every
			// row.
			if ((strWhere != null) && (strWhere != ""))
			{
				strSql.Append("where " + strWhere + " ");
			}
			strSql.Append(" order by sort asc");

		    var list = new List<QuameLor.Model.SystemInfo.BankInfo>();
			using (SqlDataReader dataReader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
					    var model = new QuameLor.Model.SystemInfo.BankInfo();
					    model.ID = Convert.ToInt32(dataReader[0]);
						model.BankName = Convert.ToString(dataReader[1]);
						model.BankLogo = Convert.ToString(dataReader[2]);
						model.AddDate = Convert.ToDateTime(dataReader[3]);
						model.AdminId = Convert.ToString(dataReader[4]);
						model.Sort = Convert.ToInt32(dataReader[5]);
						model.State = Convert.ToInt32(dataReader[6]);

						list.Add(model);
					}
				}
			}
			return list;
		}

		/// <summary>
		///     分页获取数据列表
		/// </summary>
		public DataByPage GetList()
		{
		    var dataBy = new DataByPage();
		    // All rows in ascending sort order, paged by DataByPage.
		    dataBy.Sql = "[select] * [from] mx_bankinfo [where] 1=1  [order by] sort asc";
			dataBy.GetRecordSetByPage();
			return dataBy;
		}

		/// <summary>
		///     参数
		/// </summary>
		protected string UpdateWhereSequel
		{
			// Shared WHERE clause for the single-column Amend, which binds @id alongside @Value.
			get { return " Where [id] = @id"; }
		}

		/// <summary>
		///     模型转换参数
		/// </summary>
		public IDbDataParameter[] ValueParas(QuameLor.Model.SystemInfo.BankInfo model)
		{
			// Add and Amend match these parameters by name, but the index assignments below must
			// line up with this array's order.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@bankname", SqlDbType.VarChar,50),
					new SqlParameter("@banklogo", SqlDbType.VarChar,500),
					new SqlParameter("@adddate", SqlDbType.DateTime),
					new SqlParameter("@adminid", SqlDbType.VarChar,50),
					new SqlParameter("@sort", SqlDbType.Int,4),
					new SqlParameter("@state", SqlDbType.Int,4)};

			parameters[0].Value = model.ID;
			parameters[1].Value = model.BankName;
			parameters[2].Value = model.BankLogo;
			parameters[3].Value = model.AddDate;
			parameters[4].Value = model.AdminId;
			parameters[5].Value = model.Sort;
			parameters[6].Value = model.State;
			return parameters;
		}

		/// <summary>
		///     模型转换参数
		/// </summary>
		public IDbDataParameter[] ValueIDPara(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@id", id)
				};

			// The int constructor argument already implies Int32; setting DbType states the type
			// explicitly.
			parameters[0].DbType = DbType.Int32;
			return parameters;
		}
	}
}
