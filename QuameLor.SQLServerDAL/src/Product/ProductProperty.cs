/*
 * Reads and writes rows of the mx_productproperty table, each holding a cid, a filed name, a
 * datavalue, a type, an isrequire flag, a sort order and a state. Writes build SqlParameter arrays
 * through VauleParas or ValueIdParas and send the SQL text to SQLServerHelper. Delete, Update,
 * Amend and GetModelID all append the shared UpdateWhereSequel, so each of them targets the one
 * row whose id equals @id. Single-row reads turn a DataRow into a model through GetModel. The list
 * methods hand a query string with bracketed keywords to DataByPage for paging, and the
 * reader-based methods at the end fill only some model fields.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.SQLServerDAL;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.SQLServerDAL.Product
{
    /// <summary>
    /// 数据访问类:mx_productproperty
    /// </summary>
    public class ProductProperty : IProductPropery
    {
        #region  Method 基本操作

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Product.productproperty model)
        {
            // VauleParas also builds @id from model.ID, but the insert text never names @id, so
            // that parameter is sent without being used.
            SqlParameter[] parameters = (SqlParameter[])VauleParas(model);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [mx_productproperty](");
            strSql.Append("[cid], [filed], [datavalue], [type], [isrequire], [sort],[state])");
            strSql.Append("Values(");
            strSql.Append("@cid, @filed,@datavalue,@type,@isrequire,@sort,@state) ");
            // SCOPE_IDENTITY() returns the id generated by this insert in the same scope, and
            // GetSingle reads it back as a single value; a null result is returned as 0.
            strSql.Append("Select scope_IDENTITY() ");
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
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            string strSql = string.Empty;
            // UpdateWhereSequel starts with a space, so the text reads "Delete From
            // [mx_productproperty] Where [id] = @id", and @id comes from ValueIdParas.
            strSql = "Delete From [mx_productproperty]" + this.UpdateWhereSequel;
            SqlParameter[] parameters = (SqlParameter[])ValueIdParas(id);
            SQLServerHelper.ExecuteSql(strSql, parameters);
        }
        /// <summary>
        /// 按分类删除一条数据
        /// </summary>
        /// <param name="cid"></param>
        public void DeleteClass(int cid)
        {
            string strSql = string.Empty;
            // Matches on cid rather than id, so every property row in that class is removed, not
            // just one.
            strSql = "Delete From [mx_productproperty] Where [cid] =@cid";
            SqlParameter[] parameters = { 
											new SqlParameter("@cid",SqlDbType.VarChar,100)};
            parameters[0].Value = cid;
            SQLServerHelper.ExecuteSql(strSql, parameters);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public int Update(QuameLor.Model.Product.productproperty model)
        {
            string strSql = "Update [mx_productproperty] set  ";
            strSql += "[cid] =@cid ,[filed] =@filed ,[datavalue]=@datavalue ,[type] =@type ,[isrequire] =@isrequire ,[sort] =@sort,[state]=@state";
            // Every column is overwritten from the model, so fields left at their defaults on the
            // model replace the stored values; the row is chosen by model.ID through @id.
            strSql += UpdateWhereSequel;
            // The helper's result is converted to int, and 0 is returned only when that result is
            // null.
            object obj = SQLServerHelper.ExecuteSql(strSql, (SqlParameter[])this.VauleParas(model));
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
        /// 更新一个字段
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {

            string strSql = "Update [mx_productproperty] set ";
            // The column name is wrapped in square brackets with each ] doubled, so a]b becomes
            // [a]]b] and stays a single identifier; a null name yields []. The @value parameter
            // takes the type that SqlParameter infers from the object passed in.
            strSql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@value " + UpdateWhereSequel;
            SqlParameter[] parameters = {
                                            new SqlParameter("@value",value),
											new SqlParameter("@id", id) };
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

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public QuameLor.Model.Product.productproperty GetModel(DataRow row)
        {
            QuameLor.Model.Product.productproperty model = new QuameLor.Model.Product.productproperty();
            // A null row returns null rather than an empty model, and int.Parse throws if sort,
            // isrequire, type or state holds DBNull or non-numeric text.
            if (row != null)
            {
                model.ID = int.Parse(row["id"].ToString());
                model.CID = row["cid"].ToString();
                model.Filed = row["filed"].ToString();
                model.Sort = int.Parse(row["sort"].ToString());
                model.Datavalue = row["datavalue"].ToString();
                model.IsRequire = int.Parse(row["isrequire"].ToString());
                model.Type = int.Parse(row["type"].ToString());
                model.State = int.Parse(row["state"].ToString());
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public QuameLor.Model.Product.productproperty GetModelID(int id)
        {
            // SelectSequel ends with a space and UpdateWhereSequel starts with one, which gives
            // "... FROM [mx_productproperty]  Where [id] = @id".
            string strSql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] parameters = (SqlParameter[])ValueIdParas(id);
            DataSet ds = SQLServerHelper.Query(strSql, parameters);
            // Only the first returned row is mapped, and an empty result gives null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return GetModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得分类属性数据实体
        /// </summary>
        public DataTable GetProperty(string cid)
        {
            // The trailing space in SelectSequel separates the table name from Where. The method
            // returns all columns of every row with that cid as a DataTable rather than as models.
            string strSql = SelectSequel + "Where [cid]=@cid";
            SqlParameter[] parameters = { 
											new SqlParameter("@cid",SqlDbType.VarChar,100)};
            parameters[0].Value = cid;
            DataTable dt = SQLServerHelper.Query(strSql, parameters).Tables[0];
            return dt;
        }
        #endregion

        #region 扩展方法


        /// <summary>
        /// 获得属性列表
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage getlist = new DataByPage();
            // The bracketed keywords are passed as written to DataByPage, which runs the paged
            // query in GetRecordSetByPage before the object is returned, using its default page
            // size.
            getlist.Sql = "[select] * [from] mx_productproperty [where] 1=1 [order by] sort asc";
            getlist.GetRecordSetByPage();
            return getlist;
        }


        /// <summary>
        /// 获得属性列表
        /// </summary>
        public DataByPage GetList(string orderfield, int pagesize, string Conditions)
        {
            DataByPage getlist = new DataByPage();
            // Conditions is inserted verbatim after 1=1, so callers pass text that starts with an
            // operator, such as " and cid='3'". orderfield is likewise placed as written after
            // [order by].
            getlist.Sql = "[select] * [from] mx_productproperty [where] 1=1 " + Conditions + " [order by] " + orderfield;
            getlist.PageSize = pagesize;
            getlist.GetRecordSetByPage();
            return getlist;
        }

        #endregion



        #region 私有方法

        /// <summary>
        /// Backing field for SelectSequel; while it is empty, the getter fills in the default
        /// column list.
        /// </summary>
        private string selectSequel = string.Empty;
        protected string SelectSequel
        {
            get
            {
                // Assigning an empty string through the setter makes the next get fall back to the
                // default SELECT.
                if (this.selectSequel == string.Empty)
                    this.selectSequel = "SELECT [id], [cid], [filed], [datavalue], [type], [isrequire], [sort],[state] FROM [mx_productproperty] ";
                return selectSequel;
            }
            set
            {
                this.selectSequel = value;
            }
        }
        //修改和删除条件
        protected string UpdateWhereSequel
        {
            get
            {
                // The leading space lets this clause be appended directly after a table name or a
                // SET list.
                return " Where [id] = @id";
            }

        }
        /// <summary>
        /// 添加和修改的时候用到的全部字段参数
        /// </summary>
        public IDbDataParameter[] VauleParas(QuameLor.Model.Product.productproperty model)
        {
            // The index assignments below depend on this order, with @id at 0 through @state at 7.
            // Sizes are 100 for cid and 2000 for filed and datavalue.
            SqlParameter[] parameters = {
                                        new SqlParameter("@id", SqlDbType.Int,4),
                                        new SqlParameter("@cid", SqlDbType.VarChar,100),
				                        new SqlParameter("@filed",SqlDbType.VarChar,2000),
				                        new SqlParameter("@datavalue",SqlDbType.VarChar,2000),
				                        new SqlParameter("@type", SqlDbType.Int,4),
				                        new SqlParameter("@isrequire", SqlDbType.Int,4),
				                        new SqlParameter("@sort", SqlDbType.Int,4),
				                        new SqlParameter("@state", SqlDbType.Int,4)};

            parameters[0].Value = model.ID;
            parameters[1].Value = model.CID;
            parameters[2].Value = model.Filed;
            parameters[3].Value = model.Datavalue;
            parameters[4].Value = model.Type;
            parameters[5].Value = model.IsRequire;
            parameters[6].Value = model.Sort;
            parameters[7].Value = model.State;

            return parameters;
        }
        /// <summary>
        /// 主键字段参数
        /// </summary>
        public IDbDataParameter[] ValueIdParas(int id)
        {
            SqlParameter[] parameters = { new SqlParameter("@id",id) };
            // Setting DbType to Int32 fixes the parameter type explicitly instead of leaving it to
            // be inferred from the boxed int.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }

        #endregion

        #region 得到商品的属性，读取商品属性到商品购买页面
        /// <summary>
        /// 读取指定属性ID
        /// </summary>
        /// <param name="proId"></param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.productproperty> GetProductPropertyById(int proId)
        {
            List<QuameLor.Model.Product.productproperty> list = new List<QuameLor.Model.Product.productproperty>();
            QuameLor.Model.Product.productproperty ProductPropertyInfo = null;

            StringBuilder sb = new StringBuilder();
            // The subquery collects the ids of rows whose cid is proId, and the outer query
            // returns the rows whose cid is one of those ids. For example, proId 5 with a row of
            // id 12 and cid 5 returns the rows that have cid 12.
            sb.Append("select * from mx_productproperty where cid in (select id from mx_productproperty where cid = ");
            sb.Append(proId);
            sb.Append(")");
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(sb.ToString()))
            {
                // A null reader gives an empty list.
                if (sdr != null)
                {
                    while (sdr.Read())
                    {
                        ProductPropertyInfo = new QuameLor.Model.Product.productproperty();
                        // Only ID and Filed are filled; the other model fields keep their
                        // defaults.
                        ProductPropertyInfo.ID = Convert.ToInt32(sdr["id"].ToString());
                        ProductPropertyInfo.Filed = sdr["filed"].ToString();
                        list.Add(ProductPropertyInfo);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 得到商品的属性，读取商品属性到商品展示页面
        /// <summary>
        /// 得到商品属性
        /// </summary>
        /// <param name="proId"></param>
        /// <returns></returns>
        public List<QuameLor.Model.Product.productproperty> GetProductProperty(int proId)
        {
            List<QuameLor.Model.Product.productproperty> list = new List<QuameLor.Model.Product.productproperty>();
            QuameLor.Model.Product.productproperty ProductPropertyInfo = null;

            StringBuilder sb = new StringBuilder();
            // Returns the rows whose cid equals proId directly, with ID, Filed and Datavalue set.
            sb.Append("select * from mx_productproperty where cid = ");
            sb.Append(proId);
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(sb.ToString()))
            {
                if (sdr != null)
                {
                    while (sdr.Read())
                    {
                        ProductPropertyInfo = new QuameLor.Model.Product.productproperty();
                        ProductPropertyInfo.ID = Convert.ToInt32(sdr["id"].ToString());
                        ProductPropertyInfo.Filed = sdr["filed"].ToString();
                        ProductPropertyInfo.Datavalue = sdr["datavalue"].ToString();
                        list.Add(ProductPropertyInfo);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 得到商品的属性，读取商品属性到商品展示页面

        /// <summary>
        /// 得到商品属性
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public QuameLor.Model.Product.productproperty GetProductPropertyInfo(int id)
        {
            // Stays null when no row has this id.
            QuameLor.Model.Product.productproperty ProductPropertyInfo = null;

            StringBuilder sb = new StringBuilder();
            sb.Append("select * from mx_productproperty where id = ");
            sb.Append(id);
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(sb.ToString()))
            {
                if (sdr != null)
                {
                    // If several rows were read, each pass replaces the model, so only the last
                    // one is returned.
                    while (sdr.Read())
                    {
                        ProductPropertyInfo = new QuameLor.Model.Product.productproperty();
                        ProductPropertyInfo.ID = Convert.ToInt32(sdr["id"].ToString());
                        ProductPropertyInfo.Filed = sdr["filed"].ToString();
                        ProductPropertyInfo.Datavalue = sdr["datavalue"].ToString();
                    }
                }
            }
            return ProductPropertyInfo;
        }
        #endregion

    }
}
