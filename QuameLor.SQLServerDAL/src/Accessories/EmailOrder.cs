/*
 * Data access for mx_emailorder rows, each holding an email address, an int state and a creation
 * date. Add and Amend(model) take their parameters from ValueParas, lookups by id use ValueIDPara,
 * and Amend(id, column, value) combines one bracketed column with the shared UpdateWhereSequel
 * fragment. Reads map columns by ordinal into the EmailOrder model. The paged GetList overloads
 * pass SQL with bracketed keyword markers to DataByPage. Every statement runs through
 * SQLServerHelper.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;

namespace QuameLor.SQLServerDAL.Accessories
{
    /// <summary>
    /// Implements IEmailOrder and keeps no fields, so each call builds its own statement and
    /// parameters.
    /// </summary>
    public class EmailOrder : IEmailOrder
    {
        #region  Method
        #region  Exists

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string  email)
        {
            // Counts matching rows and lets SQLServerHelper.Exists turn the count into a bool.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_emailorder");
            strSql.Append(" where email=@email ");
            SqlParameter[] parameters = {
					new SqlParameter("@email", SqlDbType.VarChar,40)			};
            parameters[0].Value = email;

            return SQLServerHelper.Exists(strSql.ToString(), parameters);
        }
        #endregion  Exists

        #region  Add
               /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Accessories.EmailOrder model)
        {
            // ValueParas also supplies @id, which the insert text does not reference; the insert
            // reads only @email, @state and @createdate.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_emailorder(");
            strSql.Append("email,state,createdate)");
            strSql.Append(" values (");
            strSql.Append("@email,@state,@createdate)");
            // Returns the new identity in the same batch as the insert.
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null from GetSingle means no identity came back, and the method reports 0.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        #endregion  Add

        #region  Update

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Amend(QuameLor.Model.Accessories.EmailOrder model)
        {
            // The @id taken from model.id selects the row, so the model must carry the id of an
            // existing record.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_emailorder set ");
            strSql.Append("email=@email,");
            strSql.Append("state=@state,");
            strSql.Append("createdate=@createdate");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        #endregion  Update

        #region  Delete

        public void Delete(string id)
        {
            System.Collections.Generic.List<SqlParameter> idParas = new System.Collections.Generic.List<SqlParameter>();
            StringBuilder names = new StringBuilder();
            foreach (string part in (id ?? "").Split(','))
            {
                int value;
                if (!int.TryParse(part.Trim(), out value))
                    continue;
                // Naming by the current count keeps the names consecutive even when parts are
                // skipped.
                string name = "@id" + idParas.Count;
                if (names.Length > 0)
                    names.Append(",");
                names.Append(name);
                idParas.Add(new SqlParameter(name, value));
            }
            if (idParas.Count == 0)
                return;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_emailorder ");
            strSql.Append(" where [id] in (" + names.ToString() + ") ");

            SQLServerHelper.ExecuteSql(strSql.ToString(), idParas.ToArray());
        }

        #endregion  Delete
        #region Amend
        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update [mx_emailorder] set ";
            strSql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            strSql += UpdateWhereSequel;
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value),
                    new SqlParameter("@id",id)
             };

            object obj = SQLServerHelper.ExecuteSql(strSql, parameters);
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
        #region  Select

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  QuameLor.Model.Accessories.EmailOrder GetModelByID(int id)
        {
            // Starts with an empty model and switches to null when no row is read, so callers get
            // null for a missing id.
            QuameLor.Model.Accessories.EmailOrder model = new QuameLor.Model.Accessories.EmailOrder();
            StringBuilder strSql = new StringBuilder();
            // The reads below use column ordinals, so this column order must match indexes 0 to 3.
            strSql.Append("select  top 1 id,email,state,createdate from mx_emailorder  ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);

            // A null reader is treated the same as an empty result.
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr != null && dr.Read())
                {
                    model.id = Convert.ToInt32(dr[0]);
                    model.email = Convert.ToString(dr[1]);
                    model.state = Convert.ToInt32(dr[2]);
                    model.createdate = Convert.ToDateTime(dr[3]);
                }
                else
                    model = null;

            }
            return model;
        }
        #region 获取泛型List

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<QuameLor.Model.Accessories.EmailOrder> GetAll()
        {
            System.Collections.Generic.List<QuameLor.Model.Accessories.EmailOrder> list = new System.Collections.Generic.List<QuameLor.Model.Accessories.EmailOrder>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,email,state,createdate from mx_emailorder  ");
            // The 1=1 condition adds no filter and there is no order by, so rows come in whatever
            // order the server returns them.
            strSql.Append(" where 1=1");
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        // Each row gets a new model, so list entries never share an instance.
                        QuameLor.Model.Accessories.EmailOrder model = new QuameLor.Model.Accessories.EmailOrder();
                        model.id = Convert.ToInt32(dataReader[0]);
                        model.email = Convert.ToString(dataReader[1]);
                        model.state = Convert.ToInt32(dataReader[2]);
                        model.createdate = Convert.ToDateTime(dataReader[3]);
                        list.Add(model);
                    }
            }

            return list;
        }


        #endregion
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<QuameLor.Model.Accessories.EmailOrder> GetAll(string strWhere)
        {
            System.Collections.Generic.List<QuameLor.Model.Accessories.EmailOrder> list = new System.Collections.Generic.List<QuameLor.Model.Accessories.EmailOrder>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,email,state,createdate from mx_emailorder  ");
            // strWhere is appended unchanged after where; null or empty text leaves the query
            // unfiltered.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }

            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Accessories.EmailOrder model = new QuameLor.Model.Accessories.EmailOrder();
                        model.id = Convert.ToInt32(dataReader[0]);
                        model.email = Convert.ToString(dataReader[1]);
                        model.state = Convert.ToInt32(dataReader[2]);
                        model.createdate = Convert.ToDateTime(dataReader[3]);
                        list.Add(model);
                    }
            }
            return list;
        }
        #endregion  Select

        #region  ExtensionMethod


                /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
        {
            // Pages through rows newest id first. strWhere goes unchanged after the [where]
            // marker, and GetList() passes 1=1 for the unfiltered case.
            DataByPage dp = new DataByPage();
            dp.Sql = "[select] * [from] mx_emailorder [where] " + strWhere + " [order by] id desc";
            // The object is returned after GetRecordSetByPage has been called on it.
            dp.GetRecordSetByPage();
            return dp;
        }

        /// <summary>
        /// 分页获取全部数据列表
        /// </summary>
        public QuameLor.Common.DataBase.DataByPage GetList()
        {
            DataByPage dp = new DataByPage();
            dp.Sql = "[select] * [from] mx_emailorder [where] 1=1 [order by] id desc";
            dp.GetRecordSetByPage();
            return dp;
        }
        #endregion  ExtensionMethod
        #endregion  Method
        #region UpdateBySql

        /// <summary>
        /// 修改sql默认值
        /// </summary>
        protected string UpdateWhereSequel
        {
            // Fragment appended by Amend(id, column, value); it refers to @id, so any statement
            // that uses it must bind that parameter.
            get
            {

                return " Where [id] = @id";
            }
        }
        #endregion
        #region 公用方法
        /// <summary>
        /// 设置 Update sql 的 values 参数值
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Accessories.EmailOrder model)
        {
            // Always returns four parameters in the order @id, @email, @state, @createdate, each
            // typed and sized here; Add and Amend(model) cast the array back to SqlParameter[].
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@email", SqlDbType.VarChar,100),
					new SqlParameter("@state", SqlDbType.Int,4),
					new SqlParameter("@createdate", SqlDbType.DateTime)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.email;
            parameters[2].Value = model.state;
            parameters[3].Value = model.createdate;

            return parameters;
        }
        /// <summary>
        /// 设置 UpdateBySql sql 的 value 值
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            // Builds the single @id parameter used by GetModelByID and sets its DbType to Int32
            // explicitly after construction.
            SqlParameter[] parameters = {
					new SqlParameter("@id", id)};
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        #endregion
    }
}
