/*
 * Handles product inquiry records in mx_productask for the IProductAsk contract: insert, full and
 * single-column update, multi-id delete, lookups by id or condition, a per-product count and paged
 * lists. Add and the full Amend share ValueParas, whose nine parameters match the nine columns,
 * and lookups map columns by position into QuameLor.Model.Product.ProductAsk. Delete gives every
 * id parsed from its input its own parameter, and single-column updates append UpdateWhereSequel.
 * GetNewComment reads mx_ProComment instead and fills only a few fields of the same model type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
using System.Data;
using QuameLor.Common;
using QuameLor.Model.Product;

namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	///     数据访问类:ProductAsk 商品咨询
	/// </summary>
	public class ProductAsk : IProductAsk
	{
		/// <summary>
		///     新增
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductAsk model)
		{
			// ValueParas includes @id, which the insert text does not use.
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(model);
			
			var strSql = new StringBuilder();
			strSql.Append("insert into mx_productask(");
			strSql.Append("ProId,uId,userId,Title,Body,CreateDate,replyCount,State)");
			strSql.Append(" values (");
			strSql.Append("@ProId,@uId,@userId,@Title,@Body,@CreateDate,@replyCount,@State)");
			// The identity produced by the insert comes back as the scalar result; null maps to 0.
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
		///     修改
		/// </summary>
		public void Amend(QuameLor.Model.Product.ProductAsk model)
		{
			// Rewrites every column, CreateDate and replyCount included, from the model, so
			// callers must carry the current values over if those should be kept.
			SqlParameter[] parameters = (SqlParameter[]) ValueParas(model);

			var strSql = new StringBuilder();
			strSql.Append("update mx_productask set ");
			strSql.Append("ProId=@ProId,");
			strSql.Append("uId=@uId,");
			strSql.Append("userId=@userId,");
			strSql.Append("Title=@Title,");
			strSql.Append("Body=@Body,");
			strSql.Append("CreateDate=@CreateDate,");
			strSql.Append("replyCount=@replyCount,");
			strSql.Append("State=@State");
			strSql.Append(" where id=@id ");
			
			QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		///    删除
		/// </summary>
		public void Delete(string id)
		{
			// Each part is trimmed of spaces and then of single quotes before parsing and gets its
			// own parameter: "'4', 7,x" becomes "in (@id0,@id1)" with values 4 and 7, and x is
			// dropped.
			var idParameters = new List<SqlParameter>();
			var idNames = new List<string>();
			foreach (var part in (id ?? string.Empty).Split(','))
			{
				int idValue;
				if (int.TryParse(part.Trim().Trim('\''), out idValue))
				{
					// Names come from the running count of accepted ids, so they stay consecutive
					// even when parts are skipped.
					var name = "@id" + idParameters.Count;
					idNames.Add(name);
					idParameters.Add(new SqlParameter(name, idValue));
				}
			}
			// With no valid id the method returns without running any SQL.
			if (idParameters.Count == 0)
			{
				return;
			}

			var strSql = new StringBuilder();
		    strSql.Append("delete from mx_productask ");
		    strSql.Append(" where [id] in (" + string.Join(",", idNames) + ") ");
			
			QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(), idParameters.ToArray());
		}

		/// <summary>
		///     获取某商品的咨询数
		/// </summary>
		public int GetCounyByPid(int proId)
		{
			// Counts only inquiries with State=1 for the product; rows in any other state are left
			// out.
			var strSql = new StringBuilder();
			strSql.Append("select count(1) from mx_productask ");
			strSql.Append(" where [ProId] =@ProId and State=1");
			
			SqlParameter proId1 = new SqlParameter("@ProId", SqlDbType.Int,4);
			proId1.Value = proId;
			
			var obj = QuameLor.Common.DataBase.SQLServerHelper.GetSingle(strSql.ToString(), proId1);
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
		///     按列名修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			// Same bracket quoting as in the other single-column updates: each "]" in columnName
			// is doubled inside the brackets, and null becomes "[]".
			var strSql = "Update [mx_productask] set ";
			strSql = strSql + "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";

			strSql += UpdateWhereSequel;

			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", id)
				};

			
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
		public QuameLor.Model.Product.ProductAsk GetModelByID(int id)
		{
		    // Returns null when no row matches id, whereas ProSizeProperty.GetModelByID returns an
		    // empty model.
		    var model = new QuameLor.Model.Product.ProductAsk();
			
			var strSql = new StringBuilder();
			strSql.Append("select  top 1 id,ProId,uId,userId,Title,Body,CreateDate,replyCount,State from mx_productask ");
			strSql.Append(" where id=@id ");
			
			SqlParameter[] parameters = (SqlParameter[]) ValueIDPara(id);

			using (SqlDataReader dataReader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					// Columns are read by position in the select order: id, ProId, uId, userId,
					// Title, Body, CreateDate, replyCount, State.
					model.ID = Convert.ToInt32(dataReader[0]);
					model.ProId = Convert.ToInt32(dataReader[1]);
					model.uId = Convert.ToInt32(dataReader[2]);
					model.userId = Convert.ToString(dataReader[3]);
					model.Title = Convert.ToString(dataReader[4]);
					model.Body = Convert.ToString(dataReader[5]);
					// A NULL in CreateDate or in an int column throws InvalidCastException here,
					// since DBNull does not convert to DateTime or int.
					model.CreateDate = Convert.ToDateTime(dataReader[6]);
					model.replyCount = Convert.ToInt32(dataReader[7]);
					model.State = Convert.ToInt32(dataReader[8]);
				}
				else
				{
				    model = null;
				}
				dataReader.Dispose();
				dataReader.Close();
			}
			return model;
		}


		/// <summary>
		///     获得全部数据
		/// </summary>
		public List<QuameLor.Model.Product.ProductAsk> GetAll()
		{
			// Returns all inquiries, highest id first; an empty table gives an empty list.
			var strSql = new StringBuilder();
			strSql.Append(
				"select id,ProId,uId,userId,Title,Body,CreateDate,replyCount,State from mx_productask");
			strSql.Append(" where 1=1");

			strSql.Append(" order by id desc");

		    var list = new List<QuameLor.Model.Product.ProductAsk>();
			using (SqlDataReader dataReader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
					    var model = new QuameLor.Model.Product.ProductAsk();
					    model.ID = Convert.ToInt32(dataReader[0]);
						model.ProId = Convert.ToInt32(dataReader[1]);
						model.uId = Convert.ToInt32(dataReader[2]);
						model.userId = Convert.ToString(dataReader[3]);
						model.Title = Convert.ToString(dataReader[4]);
						model.Body = Convert.ToString(dataReader[5]);
						model.CreateDate = Convert.ToDateTime(dataReader[6]);
						model.replyCount = Convert.ToInt32(dataReader[7]);
						model.State = Convert.ToInt32(dataReader[8]);

						list.Add(model);
					}
				}
				dataReader.Dispose();
				dataReader.Close();
			}
			return list;
		}

		/// <summary>
		///     按条件获得数据列表
		/// </summary>
		public List<QuameLor.Model.Product.ProductAsk> GetAll(string strWhere)
		{
			// strWhere is placed after "where" as given when non-empty; rows come back ordered by
			// id descending.
			var strSql = new StringBuilder();
			strSql.Append("select id,ProId,uId,userId,Title,Body,CreateDate,replyCount,State from mx_productask ");
			if ((strWhere != null) && (strWhere != ""))
			{
				strSql.Append("where " + strWhere + " ");
			}
			strSql.Append(" order by id desc");

		    var list = new List<QuameLor.Model.Product.ProductAsk>();
			using (SqlDataReader dataReader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
					    var model = new QuameLor.Model.Product.ProductAsk();
					    model.ID = Convert.ToInt32(dataReader[0]);
						model.ProId = Convert.ToInt32(dataReader[1]);
						model.uId = Convert.ToInt32(dataReader[2]);
						model.userId = Convert.ToString(dataReader[3]);
						model.Title = Convert.ToString(dataReader[4]);
						model.Body = Convert.ToString(dataReader[5]);
						model.CreateDate = Convert.ToDateTime(dataReader[6]);
						model.replyCount = Convert.ToInt32(dataReader[7]);
						model.State = Convert.ToInt32(dataReader[8]);

						list.Add(model);
					}
				}
				dataReader.Dispose();
				dataReader.Close();
			}
			return list;
		}

		/// <summary>
		///     分页获取数据列表
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
		    // This paged query reads P_v_ask, not mx_productask, so strWhere must be a non-empty
		    // condition on that source's columns.
		    var dataBy = new DataByPage();
		    string sql = "[select] *  [from] P_v_ask [where] " + strWhere +
                                  " [order by] id desc";
		    dataBy.Sql = sql;
		    dataBy.GetRecordSetByPage();
			return dataBy;
		}

		/// <summary>
		/// The unfiltered paged list reads mx_productask itself, highest id first.
		/// </summary>
		public DataByPage GetList()
		{
		    var dataBy = new DataByPage();
		    dataBy.Sql = "[select] * [from] mx_productask [where] 1=1 [order by] id desc";
			dataBy.GetRecordSetByPage();
			return dataBy;
		}

		/// <summary>
		///     参数
		/// </summary>
		protected string UpdateWhereSequel
		{
			// Callers must add an @id parameter to go with this text.
			get { return " Where [id] = @id"; }
		}

		/// <summary>
		///     模型转换参数
		/// </summary>
		public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProductAsk model)
		{
			// The assignments below set values by position, starting with @id at 0; Title and Body
			// are VarChar parameters with sizes 100 and 500.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@ProId", SqlDbType.Int,4),
					new SqlParameter("@uId", SqlDbType.Int,4),
					new SqlParameter("@userId", SqlDbType.VarChar,50),
					new SqlParameter("@Title", SqlDbType.VarChar,100),
					new SqlParameter("@Body", SqlDbType.VarChar,500),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@replyCount", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4)};

			parameters[0].Value = model.ID;
			parameters[1].Value = model.ProId;
			parameters[2].Value = model.uId;
			parameters[3].Value = model.userId;
			parameters[4].Value = model.Title;
			parameters[5].Value = model.Body;
			parameters[6].Value = model.CreateDate;
			parameters[7].Value = model.replyCount;
			parameters[8].Value = model.State;
			return parameters;
		}

		/// <summary>
		///     模型转换参数
		/// </summary>
		public IDbDataParameter[] ValueIDPara(int id)
		{
			// DbType is set to Int32 after construction so @id is sent as a 32-bit integer.
			SqlParameter[] parameters = {
					new SqlParameter("@id", id)
				};

			parameters[0].DbType = DbType.Int32;
			return parameters;
		}

		/// <summary>
		/// Reads the five newest rows of mx_ProComment by createdate and maps id, pid, userid and
		/// title into ProductAsk objects; all other fields keep their defaults.
		/// </summary>
		public List<QuameLor.Model.Product.ProductAsk> GetNewComment()
		{
		    var list = new List<QuameLor.Model.Product.ProductAsk>();
		    var strSql = new StringBuilder();
			strSql.Append("select top 5 * from mx_ProComment order by createdate desc");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
						var model = new QuameLor.Model.Product.ProductAsk();
						// Values go through ToString before Convert.ToInt32, so a NULL id or pid
						// becomes an empty string and throws FormatException.
						model.ID = Convert.ToInt32(dataReader["id"].ToString());
						model.ProId = Convert.ToInt32(dataReader["pid"].ToString());
						model.userId = dataReader["userid"].ToString();
						model.Title = dataReader["title"].ToString();
						list.Add(model);
					}
				}
				dataReader.Dispose();
				dataReader.Close();
			}
			return list;
		}
	}
}
