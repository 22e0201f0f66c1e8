/*
 * Stores product sizes in mx_prosize, each tied to a category through cid, and implements IProSize
 * over SQLServerHelper. Add and Amend write all columns from ValueParas, and lookups by id bind
 * @id through ValueIDPara. Deletes and id-list queries filter the caller's comma-separated ids
 * through FilterIds before splicing them into an in clause. Results come back as mapped ProSize
 * models, DataTables, or DataByPage objects that run their paged query as soon as GetList builds
 * them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Model.Product;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.SQLServerDAL.Product
{
    public class ProSize:IProSize
    {
        #region --新增(返回值：新增后的数据ID,错误情况下返回0)--
        public int Add(QuameLor.Model.Product.ProSize model)
        {
            SqlParameter[] paras =(SqlParameter[])ValueParas(model);
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into mx_prosize(");
            sql.Append("cid,name,state,sort)");
            sql.Append(" values (");
            sql.Append("@cid,@name,@state,@sort)");
            sql.Append(";select @@IDENTITY");//返回新增后的ID
            // GetSingle's scalar is the new identity value; a null result is reported as 0.
            object obj = SQLServerHelper.GetSingle(sql.ToString(), paras);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        #endregion

        #region --修改--
        public void Amend(QuameLor.Model.Product.ProSize model)
        {
            // The @id parameter from ValueParas selects the row, and cid, name, state and sort are
            // all replaced from the model.
            SqlParameter[] paras =(SqlParameter[])ValueParas(model);
            StringBuilder sql = new StringBuilder();
            sql.Append("update mx_prosize set ");
            sql.Append("cid=@cid,");
            sql.Append("name=@name,");
            sql.Append("state=@state,");
            sql.Append("sort=@sort");
            sql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(sql.ToString(), paras);
        }
        #endregion

        #region --删除--
        public void Delete(string id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("delete from mx_prosize ");
            // FilterIds drops the non-integer parts of id, so "2,b,6" deletes ids 2 and 6.
            sql.Append(" where [id] in (" + FilterIds(id) + ") ");
            SQLServerHelper.ExecuteSql(sql.ToString());
        }
        public void DeleteClass(int cid)
        {
            string sql = string.Empty;
            // Removes every size row whose cid equals the given category id, whatever its own id.
            sql = "Delete From mx_prosize Where [cid] =@cid";
            SqlParameter[] paras = new SqlParameter[] 
			{
				  new SqlParameter("@cid", System.Data.SqlDbType.VarChar, 100)
				};
            paras[0].Value = cid;
            SQLServerHelper.ExecuteSql(sql, paras);
        }
        #endregion

        #region --修改指定的值(返回类型：成功返回受影响的行数，失败返回0)--
        public int Amend(int id, string columnName, object value)
        {
            string sql = "Update [mx_prosize] set ";
            // The column name is bracketed with any ] doubled, which is how T-SQL quotes
            // identifiers; a null name becomes empty. The value is bound as @Value, and the row is
            // found through the @id in UpdateWhereSequel.
            sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            sql += UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[]{
                                  new SqlParameter("@Value",value),
                                  new SqlParameter("@id",id)};
            // The ExecuteSql result is returned as is.
            return SQLServerHelper.ExecuteSql(sql, paras);
        }
        #endregion

        #region --获得部分数据--
        public DataTable GetPartData(string StrID)
        {
            // FilterIds keeps only the integer parts of StrID; the first table of the result, with
            // all columns, is returned.
            string strSql = "Select * From mx_prosize where id in (" + FilterIds(StrID) + ")";
            DataTable dt = SQLServerHelper.Query(strSql.ToString()).Tables[0];
            return dt;
        }
        public DataTable GetCidPartData(string StrID)
        {
            // Works like GetPartData but matches on cid, so it returns every size of the listed
            // categories; for example, "1,3" gives all sizes with cid 1 or 3.
            string strSql = "Select * From mx_prosize where cid in (" + FilterIds(StrID) + ")";
            DataTable dt = SQLServerHelper.Query(strSql.ToString()).Tables[0];
            return dt;
        }
        #endregion

        #region --构造实体--
        public QuameLor.Model.Product.ProSize GetModelByID(int id)
        {
            // The model is created before the query, so an id with no row returns a model with
            // default fields rather than null.
            QuameLor.Model.Product.ProSize model = new QuameLor.Model.Product.ProSize();
            StringBuilder sql = new StringBuilder();
            sql.Append("select id,cid,name,state,sort from mx_prosize ");
            sql.Append(" where [id]=@id ");
            SqlParameter[] paras = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(sql.ToString(), paras))
            {
                if (dr != null && dr.Read())
                {
                    // Values are read by ordinal in the order id, cid, name, state, sort from the
                    // select list; Cid is converted to int.
                    model.ID = Convert.ToInt32(dr[0]);
                    model.Cid = Convert.ToInt32(dr[1]);
                    model.Name = Convert.ToString(dr[2]);
                    model.State = Convert.ToInt32(dr[3]); 
                    model.Sort = Convert.ToInt32(dr[4]);                   
                }
            }
            return model;
        }
        #endregion

        #region --得到数据列表--
        public List<QuameLor.Model.Product.ProSize> GetAll()
        {
            List<QuameLor.Model.Product.ProSize> list = new List<QuameLor.Model.Product.ProSize>();            
            StringBuilder sql = new StringBuilder();
            sql.Append("select id,cid,name,state,sort from mx_prosize ");
            // where 1=1 selects every row, ordered by sort ascending.
            sql.Append(" where 1=1");               
            sql.Append(" order by sort asc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(sql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProSize _model = new QuameLor.Model.Product.ProSize();
                        _model.ID = Convert.ToInt32(dr[0]);
                        _model.Cid = Convert.ToInt32(dr[1]);
                        _model.Name = Convert.ToString(dr[2]);
                        _model.State = Convert.ToInt32(dr[3]);
                        _model.Sort = Convert.ToInt32(dr[4]);
                        list.Add(_model);
                    }
                }
            }
            return list;
        }
        #endregion

        #region --通过sql语句得到列表--
        /// <summary>
        /// 通过sql语句得到列表
        /// </summary>
        /// <param name="strWhere">sql语句条件</param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.ProSize> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.ProSize> list = new List<QuameLor.Model.Product.ProSize>();          
            StringBuilder sql = new StringBuilder();
            sql.Append("select id,cid,name,state,sort from mx_prosize ");
            // With a null or empty strWhere no condition is written and every row is returned;
            // otherwise the text is used as the condition unchanged.
            if (strWhere != null && strWhere != "")
            {
                sql.Append("where " + strWhere + " ");
            }
            sql.Append(" order by sort asc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(sql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProSize _model = new QuameLor.Model.Product.ProSize();
                        _model.ID = Convert.ToInt32(dr[0]);
                        _model.Cid = Convert.ToInt32(dr[1]);
                        _model.Name = Convert.ToString(dr[2]);
                        _model.State = Convert.ToInt32(dr[3]);
                        _model.Sort = Convert.ToInt32(dr[4]);
                        list.Add(_model);
                    }
                }
            }
            return list;
        }
        #endregion

        #region --得到分页结果集--
        public DataByPage GetList(string strWhere)
        {
            DataByPage dePage = new DataByPage();
            // strWhere is inserted as the whole condition, and the statement keeps its keywords in
            // brackets for DataByPage; GetRecordSetByPage runs after Sql is assigned.
            dePage.Sql = "[select] * [from] mx_prosize [where] " + strWhere + " [order by] sort asc";
            dePage.GetRecordSetByPage();
            return dePage;
        }
        public DataByPage GetList()
        {
            DataByPage dePage = new DataByPage();
            // This overload pages over P_v_mx_prosize rather than the mx_prosize table, with a
            // condition that matches every row.
            dePage.Sql = "[select] * [from] P_v_mx_prosize [where] 1=1 [order by] sort asc";
            dePage.GetRecordSetByPage();
            return dePage;
        }
        #endregion

        /// <summary>
        /// 根据id获取商品的尺码
        /// </summary>
        public DataTable GetSize(string id)
        {
            StringBuilder strSql = new StringBuilder();
            // id is passed through FilterIds before it reaches the in clause; id must not be null,
            // since ToString is called on it first.
            strSql.Append("select * from mx_prosize where id in("+FilterIds(id.ToString())+")");
            return SQLServerHelper.Query(strSql.ToString()).Tables[0];
        }
        #region --查询语句--
        /// <summary>
        /// 查询条件
        /// </summary>
        protected string UpdateWhereSequel
        {
            get
            {
                // Starts with a space because it is appended directly after the set clause.
                return " Where [id] = @id";
            }
        }
        #region --获得语句参数--
        /// <summary>
        /// 获得语句参数
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProSize model)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@id",SqlDbType.Int,4),
                new SqlParameter("@cid",SqlDbType.Int,4),
                new SqlParameter("@name",SqlDbType.NVarChar,50),
                new SqlParameter("@state",SqlDbType.Int,4),
                new SqlParameter("@sort",SqlDbType.Int,4)
            };
            // Values are set by position, matching the declaration order; @id is used only by the
            // where clause in Amend, and the insert leaves it unreferenced.
            param[0].Value = model.ID;
            param[1].Value = model.Cid;
            param[2].Value = model.Name;
            param[3].Value = model.State;
            param[4].Value = model.Sort;
            return param;
        }


        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] param = new SqlParameter[]{
                  new SqlParameter("@id",id)
            };
            // The parameter is built from the boxed id, and its DbType is then set to Int32
            // explicitly.
            param[0].DbType = DbType.Int32;
            return param;
        }

        /// <summary>
        /// 过滤ID列表，只保留整数
        /// </summary>
        private static string FilterIds(string ids)
        {
            List<string> idList = new List<string>();
            // A null ids is treated as empty; each part is trimmed and parsed, and only parsed
            // integers are kept, written back from their int values.
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                    idList.Add(value.ToString());
            }
            // The kept parts are joined with commas; if none parse, the result is an empty string.
            return string.Join(",", idList.ToArray());
        }
        #endregion
        #endregion
        #region --根据商品类型id号，获得对应的尺码
        /// <summary>
        /// 根据商品类型id号，获得对应的尺码
        /// </summary>
        /// <param name="StrID">商品类型id号</param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.ProSize> GetCidPartData(int StrID)
        {
            List<QuameLor.Model.Product.ProSize> list = new List<QuameLor.Model.Product.ProSize>();
            QuameLor.Model.Product.ProSize model = null;
            StringBuilder sql = new StringBuilder();
            // The int StrID is written into the statement as a number, so only sizes with that
            // exact cid are read.
            sql.Append("select * from mx_prosize where cid="+StrID);
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(sql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        model = new QuameLor.Model.Product.ProSize();
                        // Columns are read by name here rather than by position, since select *
                        // gives no fixed order; each value goes through ToString before
                        // conversion.
                        model.ID = Convert.ToInt32(dr["id"].ToString());
                        model.Cid = Convert.ToInt32(dr["cid"].ToString());
                        model.Name = dr["name"].ToString();
                        model.State= Convert.ToInt32(dr["state"].ToString());
                        model.Sort = Convert.ToInt32(dr["sort"].ToString());
                        list.Add(model);
                    }
                }

            }
            return list;
        }
        #endregion
    }
}
