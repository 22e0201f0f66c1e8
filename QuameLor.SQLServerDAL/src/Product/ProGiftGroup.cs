/*
 * Reads and writes rows of the mx_giftgroup table for the gift-group model, implementing
 * IProGiftGroup over SQLServerHelper. Add and Amend share ValueParas, which binds every model
 * field as a typed parameter, while single-row lookups bind only @id through ValueIDPara. Delete
 * and GetPartData pass their comma-separated ids through ToIdList, so only integer text reaches
 * the in clause. List methods either map rows by column position into models, return a raw
 * DataTable or DataSet, or hand a statement with bracketed keywords to DataByPage for paging;
 * every list is ordered by sort ascending.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:GiftGroup
	/// </summary>
	public class ProGiftGroup:IProGiftGroup
	{
		#region  BasicMethod
        /// <summary>
        /// 增加数据
        /// </summary>
        public int Add(QuameLor.Model.Product.ProGiftGroup model)
        {
            // The parameter set also holds @id, which the insert never references; only the four
            // named columns are written and the id column is left for the database to fill.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_giftgroup(");
            strSql.Append("GroupName,Groupcid,State,Sort)");
            strSql.Append(" values (");
            strSql.Append("@GroupName,@Groupcid,@State,@Sort)");
            // Appending select @@IDENTITY makes the batch return the identity value the insert
            // just produced, which GetSingle hands back as its single scalar; a null result is
            // reported as 0.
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
        /// 修改数据
        /// </summary>
        public void Amend(QuameLor.Model.Product.ProGiftGroup model)
        {
            // Amend reuses the full ValueParas set, so the row is located by model.id and all four
            // other columns are overwritten, including any the caller left at default values.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_giftgroup set ");
            strSql.Append("GroupName=@GroupName,");
            strSql.Append("Groupcid=@Groupcid,");
            strSql.Append("State=@State,");
            strSql.Append("Sort=@Sort");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除数据（可多个删除 ，如id=1 或者是 id in（1，2，3））
        /// </summary>
        public void Delete(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_giftgroup ");
            // ToIdList keeps only integer parts, so an input like "3, x,7" yields in (3,7), and an
            // input with no integers yields in (NULL), which matches no row.
            strSql.Append(" where [id] in (" + ToIdList(id) + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 按字段进行修改
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string SQLString = "Update [mx_giftgroup] set ";
            // The column name is wrapped in brackets with any ] doubled, which is how T-SQL quotes
            // an identifier; a null name becomes an empty bracketed name. Only the new value
            // travels as a parameter.
            SQLString += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            SQLString += UpdateWhereSequel;
            SqlParameter[] parameters = { 
                 new SqlParameter("@Value",value),
                new SqlParameter("@id", id) };
            // The ExecuteSql result is held as an object and converted to int, with a null treated
            // as 0.
            object obj = SQLServerHelper.ExecuteSql(SQLString, parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        
        /// <summary>  获得实体数据
        /// 后台专用
        /// </summary>
        public QuameLor.Model.Product.ProGiftGroup GetModelByID(int id)
        {
            // The model is created before the query, so an id with no row returns a model with
            // default fields rather than null.
            QuameLor.Model.Product.ProGiftGroup model = new QuameLor.Model.Product.ProGiftGroup();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,GroupName,Groupcid,State,Sort from mx_giftgroup ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                    if (dataReader != null && dataReader.Read())
                    {
                        // Columns are read by position, so this mapping depends on the order id,
                        // GroupName, Groupcid, State, Sort in the select list above.
                        model.id = Convert.ToInt32(dataReader[0]);
                        model.GroupName = Convert.ToString(dataReader[1]);
                        model.Groupcid = Convert.ToString(dataReader[2]);
                        model.State = Convert.ToInt32(dataReader[3]);
                        model.Sort = Convert.ToInt32(dataReader[4]);
                    }
            }
            return model;
        }
		/// <summary>  获得数据列表
		/// </summary>
		public List<QuameLor.Model.Product.ProGiftGroup> GetAll()
		{
			List<QuameLor.Model.Product.ProGiftGroup> list = new List<QuameLor.Model.Product.ProGiftGroup>();
			StringBuilder sqlstring = new StringBuilder();
			sqlstring.Append("select id,GroupName,Groupcid,State,Sort ");
			sqlstring.Append(" FROM mx_giftgroup ");
			// where 1=1 matches every row, so all groups are returned in sort order.
			sqlstring.Append(" where 1=1");
			sqlstring.Append(" order by sort asc");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(sqlstring.ToString()))
			{
				// When the helper gives back no reader, the method returns an empty list.
				if (dataReader != null)
					while (dataReader.Read())
					{
						QuameLor.Model.Product.ProGiftGroup model = new QuameLor.Model.Product.ProGiftGroup();
						model.id = Convert.ToInt32(dataReader[0]);
						model.GroupName = Convert.ToString(dataReader[1]);
						model.Groupcid = Convert.ToString(dataReader[2]);
						model.State = Convert.ToInt32(dataReader[3]);
						model.Sort = Convert.ToInt32(dataReader[4]);
						list.Add(model);
					}		
			}
			return list;
		}

        public List<QuameLor.Model.Product.ProGiftGroup> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.ProGiftGroup> list = new List<QuameLor.Model.Product.ProGiftGroup>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,GroupName,Groupcid,State,Sort from mx_giftgroup ");
            // A null or empty strWhere drops the where clause entirely, so every row is returned;
            // otherwise the text is used as the condition exactly as given.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }
            strSql.Append(" order by sort asc");
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
              if (dataReader != null)
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Product.ProGiftGroup model = new QuameLor.Model.Product.ProGiftGroup();
                        model.id = Convert.ToInt32(dataReader[0]);
                        model.GroupName = Convert.ToString(dataReader[1]);
                        model.Groupcid = Convert.ToString(dataReader[2]);
                        model.State = Convert.ToInt32(dataReader[3]);
                        model.Sort = Convert.ToInt32(dataReader[4]);
                        list.Add(model);
                    }
            }
            return list;
        }
        /// <summary>  获得列表
        /// 后台专用 
        /// </summary>
        public DataByPage GetList(string strWhere)
        {
            DataByPage mydata = new DataByPage();
            // DataByPage receives the statement with its keywords in brackets and strWhere as the
            // whole condition; GetRecordSetByPage runs only after Sql is set, so the returned
            // object already holds its records.
            mydata.Sql = "[select] * [from] mx_giftgroup [where] " + strWhere + " [order by] sort asc";
            mydata.GetRecordSetByPage();
            return mydata;
        }
        /// <summary>获取指定列数据
        /// 后台专用
        /// </summary>
        public DataTable GetPartData(string StrID)
        {
            // Ids go through ToIdList before being spliced in; the first table of the query result
            // is returned, with all columns of the matching rows.
            string strSql = "Select * From mx_giftgroup where id in (" + ToIdList(StrID) + ")";
            DataTable dt = SQLServerHelper.Query(strSql.ToString()).Tables[0];
            return dt;
        }
        /// <summary>获取sql数据
        /// 让WebService可以访问
        /// </summary>
        public DataSet GetListsql(string strWhere)
        {
            // strWhere is placed straight after where with no default, so the caller must pass a
            // complete condition.
            string strsql = "select * from mx_giftgroup where " + strWhere + " order by sort asc";
            return SQLServerHelper.Query(strsql.ToString());
        }
        /// <summary>获取全部数据
        /// 后台专用
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage mydata = new DataByPage();
            // Same paging setup as GetList(strWhere), with a condition that matches every row.
            mydata.Sql = "[select] * [from] mx_giftgroup [where] 1=1 [order by] sort asc";
            mydata.GetRecordSetByPage();
            return mydata;
        }
        #endregion  BasicMethod

        #region ExtensionMethod
        #region 语句
        /// <summary>回特性的 Update Where 语句字符
		/// 
		/// 一定要加空格
		/// </summary>		
		protected string UpdateWhereSequel
		{
			get
			{
				// The leading space is required because this text is appended directly after the
				// set clause.
				return " Where [id] = @id";
			}
		}

		#endregion
        #region 参数设置
        /// <summary>返回插入和要更新的参数
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProGiftGroup model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@GroupName", SqlDbType.NVarChar,50),
					new SqlParameter("@Groupcid", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Sort", SqlDbType.Int,4)};

            // Values are assigned by array position, matching the order in which the parameters
            // are declared above; GroupName and Groupcid are declared as nvarchar(50) and the
            // other fields as int.
            parameters[0].Value = model.id;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Groupcid;
            parameters[3].Value = model.State;
            parameters[4].Value = model.Sort;

            return parameters;
        }


        /// <summary> 由ID返回的参数
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@id", id), };
            // The parameter is built from the boxed id and its DbType is then set to Int32
            // explicitly rather than left to be inferred.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }

        /// <summary> 只保留逗号分隔的整数ID
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(part.Trim(), out value))
                    {
                        list.Add(value.ToString());
                    }
                }
            }
            // Each comma part is trimmed, parsed as an int and written back from the parsed value,
            // so " 5" becomes 5; when nothing parses the result is NULL, which keeps the in clause
            // well formed while matching no row.
            return list.Count > 0 ? string.Join(",", list) : "NULL";
        }
        #endregion
        #endregion 
    }
}
