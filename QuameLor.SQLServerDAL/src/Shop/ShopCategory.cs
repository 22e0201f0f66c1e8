/*
 * Reads and writes rows of the mx_shopcategory table for the shop category model, moving its seven
 * columns (id, name, pid, path, sort, isuse, adddate) between the model and SQL Server through
 * SQLServerHelper. Add and the model-based Amend both take their parameters from ValueParas, so
 * the parameter names there must stay in step with both statement texts. GetModelByID takes its
 * parameter from ValueIDPara. The single-column Amend builds its own two parameters and reuses the
 * where clause from UpdateWhereSequel. Queries either build lists of models ordered by sort, or
 * give a bracketed query to DataByPage for paging.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Shop;
using QuameLor.Common.DataBase;
using QuameLor.Model.Shop;

namespace QuameLor.SQLServerDAL.Shop
{
    /// <summary>
    /// 数据访问类:ShopCategory
    /// </summary>
    public class ShopCategory : IShopCategory
    {

        #region   BaseMethod


        #region  Insert


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Shop.ShopCategory model)
        {
            // ValueParas is declared to return IDbDataParameter[] but builds a SqlParameter[], so
            // this cast succeeds on the array's runtime type. It also adds @id, which this insert
            // text never references; the new id is read back afterwards instead.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_shopcategory(");
            strSql.Append("name,pid,path,sort,isuse,adddate)");
            strSql.Append(" values (");
            strSql.Append("@name,@pid,@path,@sort,@isuse,@adddate)");
            // Run in the same batch as the insert, select @@IDENTITY returns the identity value
            // that insert produced, and GetSingle hands it back as the single result.
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null result maps to 0, so callers can read 0 as no id returned.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY comes back as a numeric value, so Convert.ToInt32 narrows it to the
                // int id.
                return Convert.ToInt32(obj);
            }
        }
        #endregion

        #region  Update
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Amend(QuameLor.Model.Shop.ShopCategory model)
        {
            // Every column is overwritten, adddate included. The row is picked by @id, which
            // ValueParas fills from model.ID.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_shopcategory set ");
            strSql.Append("name=@name,");
            strSql.Append("pid=@pid,");
            strSql.Append("path=@path,");
            strSql.Append("sort=@sort,");
            strSql.Append("isuse=@isuse,");
            strSql.Append("adddate=@adddate");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion

        #region  Delete
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string id)
        {
            // Takes a comma-separated id list and rebuilds it from only the parts that parse as
            // integers, so only digits, minus signs and commas reach the statement text. For
            // example "3, x ,7" splits into "3", " x " and "7"; the middle part fails TryParse and
            // the list becomes "3,7".
            StringBuilder idList = new StringBuilder();
            foreach (string part in (id ?? "").Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    // The separator goes in only before the second and later accepted ids, so the
                    // list never starts or ends with a comma.
                    if (idList.Length > 0) idList.Append(",");
                    idList.Append(value);
                }
            }
            // A null, empty or wholly unparsable input leaves the list empty. Returning here
            // avoids sending "in ()", which SQL Server rejects as a syntax error.
            if (idList.Length == 0)
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_shopcategory ");
            // Duplicates such as "5,5" are kept, but IN still matches each row once.
            strSql.Append(" where [id] in (" + idList.ToString() + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 单个参数更新方法
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {

            // Sets one named column on the row whose id matches, and returns the number that
            // ExecuteSql reports, converted to int.
            string sql = "Update [mx_shopcategory] set ";
            // The column name is wrapped in brackets with every ] doubled, which is how T-SQL
            // escapes that character inside a bracketed identifier: "a]b" becomes [a]]b], so the
            // name cannot close the bracket early. A null name is treated as empty.
            sql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            // Appends " Where [id] = @id", which is why the @id parameter below must be supplied.
            sql += UpdateWhereSequel;

            // @Value gets no explicit SqlDbType, so its SQL type is inferred from the runtime type
            // of the object passed in.
            SqlParameter[] InputParameters = { 
			new SqlParameter("@Value",value),
			new SqlParameter("@id",id)            
			};

            object obj = SQLServerHelper.ExecuteSql(sql, InputParameters);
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

        #region  Query

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Shop.ShopCategory GetModelByID(int id)
        {
            // The model is created before the query, so an unknown id returns a model with default
            // property values rather than null.
            QuameLor.Model.Shop.ShopCategory model = new QuameLor.Model.Shop.ShopCategory();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,name,pid,path,sort,isuse,adddate from mx_shopcategory ");
            strSql.Append(" where [id]=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // Fields are read by ordinal, so the indexes 0 to 6 must follow the order of the
                // select list above.
                if (dataReader != null && dataReader.Read())
                {
                    model.ID = Convert.ToInt32(dataReader[0]);
                    model.Name = Convert.ToString(dataReader[1]);
                    model.Pid = Convert.ToInt32(dataReader[2]);
                    model.Path = Convert.ToString(dataReader[3]);
                    model.Sort = Convert.ToInt32(dataReader[4]);
                    model.IsUse = Convert.ToInt32(dataReader[5]);
                    model.AddDate = Convert.ToDateTime(dataReader[6]);

                }
            }
            return model;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Shop.ShopCategory> GetAll()
        {
            // Returns every category ordered by sort ascending. An empty table or a null reader
            // gives an empty list, never null.
            List<QuameLor.Model.Shop.ShopCategory> list = new List<QuameLor.Model.Shop.ShopCategory>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,pid,path,sort,isuse,adddate from mx_shopcategory ");
            // 1=1 is always true and filters nothing.
            strSql.Append(" where 1=1");
            strSql.Append(" order by sort asc");
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Shop.ShopCategory model = new QuameLor.Model.Shop.ShopCategory();
                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.Name = Convert.ToString(dataReader[1]);
                        model.Pid = Convert.ToInt32(dataReader[2]);
                        model.Path = Convert.ToString(dataReader[3]);
                        model.Sort = Convert.ToInt32(dataReader[4]);
                        model.IsUse = Convert.ToInt32(dataReader[5]);
                        model.AddDate = Convert.ToDateTime(dataReader[6]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Shop.ShopCategory> GetAll(string strWhere)
        {
            // Uses the same mapping as the parameterless GetAll. strWhere is appended verbatim as
            // the condition, without the word where: "pid=0" produces "... where pid=0  order by
            // sort asc". A null or empty strWhere returns every row.
            List<QuameLor.Model.Shop.ShopCategory> list = new List<QuameLor.Model.Shop.ShopCategory>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,pid,path,sort,isuse,adddate from mx_shopcategory ");
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }
            strSql.Append(" order by sort asc");
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Shop.ShopCategory model = new QuameLor.Model.Shop.ShopCategory();
                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.Name = Convert.ToString(dataReader[1]);
                        model.Pid = Convert.ToInt32(dataReader[2]);
                        model.Path = Convert.ToString(dataReader[3]);
                        model.Sort = Convert.ToInt32(dataReader[4]);
                        model.IsUse = Convert.ToInt32(dataReader[5]);
                        model.AddDate = Convert.ToDateTime(dataReader[6]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataByPage GetList(string strWhere)
        {
            DataByPage page = new DataByPage();
            // Unlike GetAll(string), this always writes the [where] marker, so strWhere must be a
            // complete, non-empty condition such as "isuse=1". Clause keywords are bracketed, the
            // form every DataByPage.Sql in these files uses.
            page.Sql = "[select] * [from] mx_shopcategory [where] " + strWhere + " [order by] sort asc";
            // Sql is assigned before GetRecordSetByPage is called, the order every DataByPage use
            // in these files follows.
            page.GetRecordSetByPage();
            return page;
        }

        /// <summary>
        /// 获取list列表
        /// </summary>
        /// <returns></returns>
        public DataByPage GetList()
        {
            DataByPage page = new DataByPage();
            // 1=1 fills the [where] slot with a condition that matches every row.
            page.Sql = "[select] * [from] mx_shopcategory [where] 1=1 [order by] sort asc";
            page.GetRecordSetByPage();
            return page;
        }
        #endregion

        #region Protected Methods

        protected string UpdateWhereSequel
        {
            get { return @" Where [id] = @id"; }
        }
        #endregion Protected Methods
        #endregion  BaseMethod

        #region

        /// <summary>
        /// 参数赋值
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Shop.ShopCategory model)
        {
            // Seven parameters in the fixed order the index assignments below rely on. @name is
            // limited to 50 characters and @path to 100. A new column has to be added here and in
            // both the insert and update texts.
            SqlParameter[] parameters ={
				new SqlParameter("@id",SqlDbType.Int,4),
				new SqlParameter("@name",SqlDbType.NVarChar,50),
				new SqlParameter("@pid",SqlDbType.Int,4),
				new SqlParameter("@path",SqlDbType.VarChar,100),
				new SqlParameter("@sort",SqlDbType.Int,4),
				new SqlParameter("@isuse",SqlDbType.Int,4),
				new SqlParameter("@adddate",SqlDbType.DateTime)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Pid;
            parameters[3].Value = model.Path;
            parameters[4].Value = model.Sort;
            parameters[5].Value = model.IsUse;
            parameters[6].Value = model.AddDate;
            return parameters;
        }

        /// <summary>
        /// id参数
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            // A single @id parameter for GetModelByID. Its DbType is set to Int32 after
            // construction rather than inferred from the value.
            SqlParameter[] parameters ={
				new SqlParameter("@id", id)
				};
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }

        #endregion
    }
}
