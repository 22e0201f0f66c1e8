/*
 * Manages wash types in mx_washtype, each with a name, an icon path, a remark, a sort key and a
 * state. Add and the full Amend bind their values through ValueParas. Deletes and multi-id reads
 * pass their id text through SafeIdList, so only integers reach the SQL. The single-column Amend
 * brackets the column name and binds the value. Reads map reader columns straight onto models, and
 * the listing methods return either lists ordered by sort or a DataByPage.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.IDAL;
using QuameLor.IDAL.Product;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
namespace QuameLor.SQLServerDAL.Product
{
    /// <summary>
    /// Implements IWashType over SQLServerHelper and holds no fields of its own, so one instance
    /// can serve any number of calls.
    /// </summary>
    public class WashType : IWashType
    {
        #region 公用方法
        public int Add(QuameLor.Model.Product.WashType model)
        {
			// The array includes @id, which the insert does not reference; the id comes from the
			// table's identity.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_washtype(");
            strSql.Append("name,iconpath,remark,sort,state)");
			strSql.Append(" values (");
            strSql.Append("@name,@iconpath,@remark,@sort,@state)");
			// @@IDENTITY returns the last identity value made in this session, here the new row's
			// id, which becomes the return value; when no value comes back the method returns 0.
			strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public void Amend(QuameLor.Model.Product.WashType model)
        {
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_washtype set ");
			strSql.Append("name=@name,");
			strSql.Append("iconpath=@iconpath,");
			strSql.Append("remark=@remark,");
			strSql.Append("sort=@sort,");
			strSql.Append("state=@state");
			// Every column is overwritten from the model, and the row is chosen by model.ID, so
			// the model must be complete.
			strSql.Append(" where id=@id ");
			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
        }

        public void Delete(string id)
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_washtype ");
			// SafeIdList keeps only the integer parts of id, so "2, 5" deletes rows 2 and 5.
			strSql.Append(" where [id] in (" + SafeIdList(id) + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
        }
		
		public int Amend(int id,string columnName,object value)
		{
            string _TempSqlstr = "Update [mx_washtype] set ";
            // The column name is bracketed with ] doubled; @Value takes its type from the runtime
            // type of value.
            _TempSqlstr += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            _TempSqlstr += UpdateWhereSequel;
            SqlParameter[] parameters = { new SqlParameter("@Value",value),
                                        new SqlParameter("@id",id)};            
            object obj = SQLServerHelper.ExecuteSql(_TempSqlstr, parameters);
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
        public QuameLor.Model.Product.WashType GetModelByID(int id)
        {
			// The model exists before the query, so a missing id returns an empty model with
			// default fields rather than null.
			QuameLor.Model.Product.WashType model=new QuameLor.Model.Product.WashType();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 id,name,iconpath,remark,sort,state from mx_washtype ");
			strSql.Append(" where [id]=@id ");
			SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
			using (SqlDataReader dr=SQLServerHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr!=null && dr.Read())
				{
                    // Fields are read by position, so they rely on the column order of the select
                    // above: id, name, iconpath, remark, sort, state.
                    model.ID = Convert.ToInt32(dr[0]);
                    model.Name = Convert.ToString(dr[1]);
                    model.IconPath = Convert.ToString(dr[2]);
                    model.Remark = Convert.ToString(dr[3]);
                    model.Sort = Convert.ToInt32(dr[4]);
                    model.State = Convert.ToInt32(dr[5]);					
				}
                dr.Dispose();
                dr.Close();
			}
			return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Product.WashType> GetAll()
        {
			List<QuameLor.Model.Product.WashType> all=new List<QuameLor.Model.Product.WashType>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,name,iconpath,remark,sort,state from mx_washtype ");
			strSql.Append(" where 1=1");
			// Returns every row ordered by sort; rows with equal sort values have no fixed order.
			strSql.Append(" order by sort asc");
			using (SqlDataReader dr=SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if(dr!=null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.WashType model = new QuameLor.Model.Product.WashType();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.Name = Convert.ToString(dr[1]);
                        model.IconPath = Convert.ToString(dr[2]);
                        model.Remark = Convert.ToString(dr[3]);
                        model.Sort = Convert.ToInt32(dr[4]);
                        model.State = Convert.ToInt32(dr[5]);
                        all.Add(model);
                    }
				}
                dr.Dispose();
                dr.Close();
			}
			return all;
        }
        public List<QuameLor.Model.Product.WashType> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.WashType> all = new List<QuameLor.Model.Product.WashType>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,iconpath,remark,sort,state from mx_washtype ");
            // A null or empty strWhere lists every row; otherwise the code supplies the where
            // keyword, so strWhere is a bare condition such as state=1.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }
            strSql.Append(" order by sort asc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.WashType model = new QuameLor.Model.Product.WashType();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.Name = Convert.ToString(dr[1]);
                        model.IconPath = Convert.ToString(dr[2]);
                        model.Remark = Convert.ToString(dr[3]);
                        model.Sort = Convert.ToInt32(dr[4]);
                        model.State = Convert.ToInt32(dr[5]);
                        all.Add(model);
                    }
                }
                dr.Dispose();
                dr.Close();
            }
            return all;
        }
        public DataByPage GetList(string strWhere)
        {
            DataByPage paging = new DataByPage();
            // strWhere is placed after the where marker unchanged, so it must be a complete
            // condition; 1=1 gives every row, as GetList() does.
            paging.Sql = "[select] * [from] mx_washtype [where] "+strWhere+" [order by] sort asc";
            paging.GetRecordSetByPage();
            return paging;
        }
        public DataByPage GetList()
        {
            DataByPage paging = new DataByPage();
            paging.Sql = "[select] * [from] mx_washtype [where] 1=1 [order by] sort asc";
            paging.GetRecordSetByPage();
            return paging;
        }
        #endregion

        #region 私有方法公用
        /// <summary>
		/// Update
		/// </summary>
		protected string UpdateWhereSequel
		{
			get
			{
			   // The leading space allows direct appending after the SET list.
			   return " Where [id] = @id";
			}
		}
        /// <summary>
        /// 参数赋值(增和改)
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.WashType model)
        {
            // Values go in by index, so the assignments below must follow this declaration order.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.VarChar,50),
					new SqlParameter("@iconpath", SqlDbType.VarChar,200),
					new SqlParameter("@remark", SqlDbType.VarChar,200),
					new SqlParameter("@sort", SqlDbType.Int,4),
					new SqlParameter("@state", SqlDbType.NChar,10)
                    };
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.IconPath;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.Sort;
            parameters[5].Value = model.State;
            return parameters;
        }
        /// <summary>
        ///参数赋值(查询)
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = { 
            new SqlParameter("@id",id)
            };
            // Only @id, typed Int32, used by GetModelByID.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        /// <summary>
        /// Splits on commas, trims spaces and keeps parts that parse as int, so " 4, x,9" gives
        /// "4,9"; quoted parts such as '4' fail to parse and are dropped, and null gives an empty
        /// string.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> safe = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(part.Trim(), out value))
                    {
                        safe.Add(value.ToString());
                    }
                }
            }
            return string.Join(",", safe);
        }
        #endregion

        #region 自定义
        /// <summary>
        /// Reads by column name from select *, with each value going through ToString before
        /// conversion, so id, sort and state must not be NULL.
        /// </summary>
        public List<QuameLor.Model.Product.WashType> GetAllInfoById(string id)
        {
            List<QuameLor.Model.Product.WashType> list = new List<QuameLor.Model.Product.WashType>();
            QuameLor.Model.Product.WashType model = null;
            StringBuilder strSql = new StringBuilder();
            // Only integers from SafeIdList reach the IN list; for example, "1,3" reads rows 1 and
            // 3.
            strSql.Append("select * from mx_washtype where id in (" + SafeIdList(id) + ")");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        model = new QuameLor.Model.Product.WashType();
                        model.ID = Convert.ToInt32(dr["id"].ToString());
                        model.Name = dr["name"].ToString();
                        model.IconPath = dr["iconPath"].ToString();
                        model.Remark = dr["remark"].ToString();
                        model.Sort = Convert.ToInt32(dr["sort"].ToString());
                        model.State = Convert.ToInt32(dr["state"].ToString());
                        list.Add(model);
                    }
                }
                dr.Dispose();
                dr.Close();
            }
            return list;
        }
        #endregion
    }
}
