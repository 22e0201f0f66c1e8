/*
 * Data access for the mx_indexAds table of named picture links, each with a sort value and a
 * state. Add and Amend(model) draw their parameters from ValueParas, GetModelByID uses
 * ValueIDPara, and Amend(id, column, value) joins one bracketed column name to UpdateWhereSequel.
 * List reads sort by Sort ascending and map columns by ordinal. The GetList overloads prepare
 * paged queries through DataByPage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;
namespace QuameLor.SQLServerDAL.Accessories
{
	/// <summary>
	/// 数据访问类:IndexAds
	/// </summary>
	public class IndexAds:IIndexAds
	{
		#region  BasicMethod
		/// <summary>
        /// 增加一条数据
		/// </summary>
		public int  Add(QuameLor.Model.Accessories.IndexAds model)
		{
			// All six parameters are built and the insert reads every one except @id. The trailing
			// select returns the new identity, or 0 when GetSingle yields null.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_indexAds(");
			strSql.Append("Name,picUrl,linkUrl,Sort,State)");
			strSql.Append(" values (");
			strSql.Append("@Name,@picUrl,@linkUrl,@Sort,@State)");
			strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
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
		/// 更新一条数据
		/// </summary>
		public void  Amend(QuameLor.Model.Accessories.IndexAds model)
		{
			// model.ID feeds @id, which picks the row to overwrite.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_indexAds set ");
			strSql.Append("Name=@Name,");
			strSql.Append("picUrl=@picUrl,");
			strSql.Append("linkUrl=@linkUrl,");
			strSql.Append("Sort=@Sort,");
			strSql.Append("State=@State");
			strSql.Append(" where id=@id ");

            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public void Delete(string id)
		{
			// Parses each comma part as an int and binds it as @id0, @id1 and so on. " 2,a, 5"
			// becomes "@id0,@id1" for 2 and 5, and input with no valid number returns without
			// running anything.
			List<SqlParameter> idParas = new List<SqlParameter>();
			List<string> idNames = new List<string>();
			foreach (string part in (id ?? "").Split(','))
			{
				int idValue;
				if (int.TryParse(part.Trim(), out idValue))
				{
					string idName = "@id" + idParas.Count;
					idNames.Add(idName);
					idParas.Add(new SqlParameter(idName, idValue));
				}
			}
			if (idParas.Count == 0)
			{
				return;
			}

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_indexAds ");
			// Only the generated parameter names enter the statement text; the values stay bound
			// as parameters.
			strSql.Append(" where [id] in ("+string.Join(",", idNames)+") ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), idParas.ToArray());
		}

		//用于个别字段的修改
		public int Amend(int id, String columnName, object value)
		{
			// Column names are bracketed with ] doubled, so "x]y" becomes [x]]y]. The value is
			// bound as @Value, and UpdateWhereSequel limits the update to @id.
			string strSql = "Update [mx_indexAds] set ";
			strSql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
			strSql += UpdateWhereSequel;
			SqlParameter[] SqlParameter = new SqlParameter[]{
			new SqlParameter("@Value",value),
			new SqlParameter("@id",id)};
            object obj = SQLServerHelper.ExecuteSql(strSql.ToString(), SqlParameter);
			// The ExecuteSql result is converted to int, with null reported as 0.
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
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Accessories.IndexAds GetModelByID(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Reads columns by ordinal, so this select list must stay in the order the mapping
			// below uses.
			strSql.Append("select  top 1 id,Name,picUrl,linkUrl,Sort,State from mx_indexAds ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// Returns null for a null reader or when no row matches.
				if (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Accessories.IndexAds model = new QuameLor.Model.Accessories.IndexAds();
					model.ID = Convert.ToInt32(dataReader[0]);
					model.Name = Convert.ToString(dataReader[1]);
					model.picUrl = Convert.ToString(dataReader[2]);
					model.linkUrl = Convert.ToString(dataReader[3]);
					model.Sort = Convert.ToInt32(dataReader[4]);
					model.State = Convert.ToInt32(dataReader[5]);
					return model;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<QuameLor.Model.Accessories.IndexAds> GetAll()
		{
			List<QuameLor.Model.Accessories.IndexAds> modelList = new List<QuameLor.Model.Accessories.IndexAds>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  id,Name,picUrl,linkUrl,Sort,State from mx_indexAds ");
			strSql.Append(" where 1=1");
			// Rows come back lowest Sort first, with no limit on their number.
			strSql.Append(" order by Sort asc");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader!=null)
				{
					while (dataReader.Read())
					{
						// Each row gets its own model instance.
						QuameLor.Model.Accessories.IndexAds model = new QuameLor.Model.Accessories.IndexAds();
						model.ID = Convert.ToInt32(dataReader[0]);
						model.Name = Convert.ToString(dataReader[1]);
						model.picUrl = Convert.ToString(dataReader[2]);
						model.linkUrl = Convert.ToString(dataReader[3]);
						model.Sort = Convert.ToInt32(dataReader[4]);
						model.State = Convert.ToInt32(dataReader[5]);
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}
		/// <summary>
		/// 根据条件获取数据集合
		/// </summary>
		public List<QuameLor.Model.Accessories.IndexAds> GetAll(string strWhere)
		{
			List<QuameLor.Model.Accessories.IndexAds> modelList = new List<QuameLor.Model.Accessories.IndexAds>();
			StringBuilder strSql=new StringBuilder();
			// top 5 caps this overload at five rows, taken after ordering by Sort ascending.
			// strWhere is appended unchanged, and null or empty text means no filter.
			strSql.Append("select top 5  id,Name,picUrl,linkUrl,Sort,State from mx_indexAds ");
			if (strWhere != null && strWhere != "")
			{
				strSql.Append("where "+strWhere+" ");
			}
			strSql.Append(" order by Sort asc");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if (dataReader!=null)
				{
					while (dataReader.Read())
					{
						QuameLor.Model.Accessories.IndexAds model = new QuameLor.Model.Accessories.IndexAds();
						model.ID = Convert.ToInt32(dataReader[0]);
						model.Name = Convert.ToString(dataReader[1]);
						model.picUrl = Convert.ToString(dataReader[2]);
						model.linkUrl = Convert.ToString(dataReader[3]);
						model.Sort = Convert.ToInt32(dataReader[4]);
						model.State = Convert.ToInt32(dataReader[5]);
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		public DataByPage GetList(string strWhere)
		{
			DataByPage dataByPage = new DataByPage();
			// strWhere is placed unchanged after the [where] marker, and pages are ordered by sort
			// ascending; GetList() passes 1=1 to cover every row.
			dataByPage.Sql = "[select] * [from] mx_indexAds [where] " + strWhere + " [order by] sort asc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage dataByPage = new DataByPage();
			dataByPage.Sql = "[select] * [from] mx_indexAds [where] 1=1 [order by] sort asc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}

		#endregion  BasicMethod

		#region 基方法

		protected string UpdateWhereSequel
		{
			get { return " Where [id] = @id"; }
		}
		
		#endregion




		#region 类注入

		public IDbDataParameter[] ValueParas(QuameLor.Model.Accessories.IndexAds model)
		{
			SqlParameter[] parameters = 
			{ 
			        new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,100),
					new SqlParameter("@picUrl", SqlDbType.VarChar,200),
					new SqlParameter("@linkUrl", SqlDbType.VarChar,200),
					new SqlParameter("@Sort", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4)};
   
			parameters[0].Value = model.ID;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.picUrl;
			parameters[3].Value = model.linkUrl;
			parameters[4].Value = model.Sort;
			parameters[5].Value = model.State;
   
			return parameters;
		}
		//供可变参数注入
		public IDbDataParameter[] ValueIDPara(int id)
		{
			// Builds the one @id parameter for GetModelByID and sets its DbType to Int32
			// explicitly.
			SqlParameter[] parameters = { 
			new SqlParameter("@id", id)
			};
			parameters[0].DbType = DbType.Int32;
			return parameters;
		}
		#endregion

	}
}
