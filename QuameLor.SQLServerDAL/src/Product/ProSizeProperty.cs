/*
 * Reads and writes rows of the mx_prosizeproperty table (id, cid, name, state, sort) for the
 * IProSizeProperty contract, mapping each row to and from a
 * QuameLor.Model.Product.ProSizeProperty. Add and the full Amend share ValueParas, which always
 * builds the same five typed parameters from a model, while lookup by id goes through ValueIDPara.
 * Single-column updates append the where text from UpdateWhereSequel, and multi-id deletes first
 * pass the comma list through SafeIdList. List reads order rows by sort ascending, and the paged
 * variants give their query to a new DataByPage and run it before returning.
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
    public class ProSizeProperty : IProSizeProperty
    {
        #region 公用方法
        public int Add(QuameLor.Model.Product.ProSizeProperty model)
        {
			// The array includes @id although the insert text never refers to it; that parameter
			// goes along unused.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_prosizeproperty(");
            strSql.Append("cid,name,state,sort)");
			strSql.Append(" values (");
            strSql.Append("@cid,@name,@state,@sort)");
			strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null scalar from GetSingle is reported as 0, so callers get 0 rather than an
            // exception when no identity comes back.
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
        /// Overwrites all four data columns of the row whose id equals model.ID; if no row matches,
        /// nothing changes and no error is raised here.
        /// </summary>
        public void Amend(QuameLor.Model.Product.ProSizeProperty model)
        {
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_prosizeproperty set ");
			strSql.Append("cid=@cid,");
			strSql.Append("name=@name,");
			strSql.Append("state=@state,");
			strSql.Append("sort=@sort");
			strSql.Append(" where id=@id ");
			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
        }

        /// <summary>
        /// id is a comma-separated list; only the parts SafeIdList parses as integers reach the IN
        /// list, so "3, x,5" deletes rows 3 and 5.
        /// </summary>
        public void Delete(string id)
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_prosizeproperty ");
			strSql.Append(" where [id] in (" + SafeIdList(id) + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// Removes every row that belongs to the given cid, in one statement.
        /// </summary>
        public void DeleteClass(int cid)
        {
            string _TempSqlstr = string.Empty;
            _TempSqlstr = "Delete From mx_prosizeproperty Where [cid] =@cid";
            SqlParameter[] parameters = { new SqlParameter("@cid", SqlDbType.VarChar, 100) };
            parameters[0].Value = cid;
            SQLServerHelper.ExecuteSql(_TempSqlstr, parameters);
        }

		
		/// <summary>
		/// Sets one named column of row id to value and returns what ExecuteSql gives back,
		/// converted to int, or 0 when that is null.
		/// </summary>
		public int Amend(int id,string columnName,object value)
		{
            string _TempSqlstr = "Update [mx_prosizeproperty] set ";
            // The column name is wrapped in square brackets and every "]" in it is doubled, so
            // "a]b" becomes "[a]]b]" and stays a single bracketed identifier; a null name becomes
            // "[]".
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
        public QuameLor.Model.Product.ProSizeProperty GetModelByID(int id)
        {
			// A missing id yields a new model with default values (ID 0) rather than null, so
			// callers tell a miss by the ID.
			QuameLor.Model.Product.ProSizeProperty model=new QuameLor.Model.Product.ProSizeProperty();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,cid,name,state,sort from mx_prosizeproperty ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
			using (SqlDataReader dr=SQLServerHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				// Only the first row is read; columns are taken by position, so the select order
				// id,cid,name,state,sort must match indexes 0 to 4 below.
				if(dr!=null && dr.Read())
				{
                    model.ID = Convert.ToInt32(dr[0]);
                    model.Cid = Convert.ToInt32(dr[1]);
                    model.Name = Convert.ToString(dr[2]);
                    model.State = Convert.ToInt32(dr[3]);
                    model.Sort = Convert.ToInt32(dr[4]);					
				}
                dr.Dispose();
                dr.Close();
			}
			return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Product.ProSizeProperty> GetAll()
        {
			// Returns every row ordered by sort ascending; an empty table gives an empty list,
			// never null.
			List<QuameLor.Model.Product.ProSizeProperty> all=new List<QuameLor.Model.Product.ProSizeProperty>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,cid,name,state,sort from mx_prosizeproperty ");
			strSql.Append(" where 1=1");
			strSql.Append(" order by sort asc");
			using (SqlDataReader dr=SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if(dr!=null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProSizeProperty model = new QuameLor.Model.Product.ProSizeProperty();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.Cid = Convert.ToInt32(dr[1]);
                        model.Name = Convert.ToString(dr[2]);
                        model.State = Convert.ToInt32(dr[3]);
                        model.Sort = Convert.ToInt32(dr[4]);
                        all.Add(model);
                    }
				}
                dr.Dispose();
                dr.Close();
			}
			return all;
        }
        /// <summary>
        /// Same mapping as GetAll(), with strWhere appended as the where clause when it is
        /// non-empty; null or "" returns all rows.
        /// </summary>
        public List<QuameLor.Model.Product.ProSizeProperty> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.ProSizeProperty> all = new List<QuameLor.Model.Product.ProSizeProperty>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,cid,name,state,sort from mx_prosizeproperty ");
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
                        QuameLor.Model.Product.ProSizeProperty model = new QuameLor.Model.Product.ProSizeProperty();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.Cid = Convert.ToInt32(dr[1]);
                        model.Name = Convert.ToString(dr[2]);
                        model.State = Convert.ToInt32(dr[3]);
                        model.Sort = Convert.ToInt32(dr[4]);
                        all.Add(model);
                    }
                }
                dr.Dispose();
                dr.Close();
            }
            return all;
        }
        /// <summary>
        /// strWhere is placed after [where] as given, so it must be a complete, non-empty condition
        /// on mx_prosizeproperty columns.
        /// </summary>
        public DataByPage GetList(string strWhere)
        {
            DataByPage paging = new DataByPage();
            paging.Sql = "[select] * [from] mx_prosizeproperty [where] "+strWhere+" [order by] sort asc";
            paging.GetRecordSetByPage();
            return paging;
        }
        /// <summary>
        /// The unfiltered paged list reads P_v_prosizeproperty, not mx_prosizeproperty, ordered by
        /// sort ascending.
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage paging = new DataByPage();
            paging.Sql = "[select] * [from] P_v_prosizeproperty [where] 1=1 [order by] sort asc";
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
			   // Used by the single-column Amend; any caller must supply an @id parameter for it.
			   return " Where [id] = @id";
			}
		}
        /// <summary>
        /// 参数赋值(增和改)
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProSizeProperty model)
        {
            // Parameter order is fixed: index 0 is @id, then @cid, @name (up to 50 characters),
            // @state and @sort; the assignments below rely on those positions.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@cid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,50),
					new SqlParameter("@state", SqlDbType.Int,4),
					new SqlParameter("@sort", SqlDbType.Int,4)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Cid;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.State;
            parameters[4].Value = model.Sort;
            return parameters;
        }
        /// <summary>
        ///参数赋值(查询)
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            // DbType is set to Int32 after construction so @id is sent as a 32-bit integer.
            SqlParameter[] parameters = { 
            new SqlParameter("@id",id)
            };
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        /// <summary>
        /// Splits on commas, trims each part and keeps only those int.TryParse accepts, rewritten
        /// from the parsed value; " 07,a,-2" becomes "7,-2", and null or no valid part gives an
        /// empty string.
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

       
    }
}
