/*
 * Maps rows of mx_productclassnav to ProductClassNav models and back, covering insert, whole-row
 * and single-column update, delete, fetch by id and a paged list. Every statement that targets one
 * row appends UpdateWhereSequel, so each of them needs an @nid parameter, supplied by ValueIDPara
 * or ValueParas. GetModelID joins SelectSequel with that where text, runs it through
 * SQLServerHelper.Query and hands the first row to GetModel. SelectSequel caches its text in a
 * field on first read, and the setter can replace it.
 */
using QuameLor.IDAL.Product;
using QuameLor.Model.Product;
using QuameLor.Common.DataBase;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace QuameLor.SQLServerDAL.Product
{
    public class ProductClassNav:IProductClassNav
    {
        #region 增加一条记录
        public int Add(QuameLor.Model.Product.ProductClassNav model)
        {
            // ValueParas builds a SqlParameter[] behind its IDbDataParameter[] return type, so
            // this as-cast yields that array rather than null. Its @nid entry is not named in the
            // insert text.
            SqlParameter[] parameters = ValueParas(model) as SqlParameter[];
            string strSql = "Insert into [mx_productclassnav](";
            strSql += "[cid], [name],[sort])";
            strSql += "Values(";
            // scope_IDENTITY() runs in the same batch and returns the nid created by this insert,
            // which GetSingle reads back as the scalar.
            strSql += "@cid, @name,@sort) Select scope_IDENTITY() ";

            object obj = SQLServerHelper.GetSingle(strSql, parameters);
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
   
        #region 删除一条记录
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(int id)
        {
            // Resolves to "Delete From [mx_productclassnav] Where [nid] = @nid", bound by the
            // single Int32 parameter from ValueIDPara.
            string strSql = @"Delete From [mx_productclassnav]" + this.UpdateWhereSequel;
            SqlParameter[] parameters = ValueIDPara(id) as SqlParameter[];

            SQLServerHelper.ExecuteSql(strSql, parameters);
        }
        #endregion

        #region 更新一条记录
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Amend(QuameLor.Model.Product.ProductClassNav model)
        {
            string strSql = "Update [mx_productclassnav] set  ";
            strSql += "[cid] =@cid ,[name] =@name ,[sort] =@sort ";
            // The where clause uses @nid from ValueParas, so model.NID picks the row, and cid,
            // name and sort are all rewritten from the model.
            strSql += this.UpdateWhereSequel;
            // ExecuteSql returns the affected-row count, which becomes the result; 0 means no row
            // had that nid.
            object obj = SQLServerHelper.ExecuteSql(strSql, ValueParas(model) as SqlParameter[]);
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
        /// 更新一个对象的某个字段的值
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update [mx_productclassnav] set ";
            // A column name cannot be a parameter, so the name is bracketed with each "]" doubled.
            // For example "so]rt" becomes "[so]]rt]", and a null name becomes "[]".
            strSql = strSql + "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            strSql += this.UpdateWhereSequel;
            // The name @nid must match UpdateWhereSequel. Because id is an int, the parameter gets
            // an integer type.
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@Value", value),
                new SqlParameter("@nid", id)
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


        #region 获取产品类目模型

        /// <summary>
        /// 从DataRow中创建导航对象实例
        /// </summary>
        public QuameLor.Model.Product.ProductClassNav GetModel(DataRow row)
        {
            QuameLor.Model.Product.ProductClassNav newObj = new QuameLor.Model.Product.ProductClassNav();
           
            // A null row returns null. Otherwise the fields are read through ToString and
            // int.Parse, so a NULL nid or sort gives empty text and int.Parse throws
            // FormatException.
            if (row != null)
            {
                newObj.NID = int.Parse(row["nid"].ToString());
                newObj.Name = row["name"].ToString();
                newObj.CID = row["cid"].ToString();
                newObj.Sort = int.Parse(row["sort"].ToString());

                return newObj;
            }
            else
                return null;
        }

        /// <summary>
        /// 通过Id获取导航对象实例
        /// </summary>
        public QuameLor.Model.Product.ProductClassNav GetModelID(int id)
        {
            // Produces "Select *,1 PersistStatus  From [mx_productclassnav]  Where [nid] = @nid",
            // which adds a constant PersistStatus column holding 1 to the row.
            string strSql = this.SelectSequel + this.UpdateWhereSequel;
            SqlParameter[] param = ValueIDPara(id) as SqlParameter[];
            DataSet ds = SQLServerHelper.Query(strSql, param);

            // Only the first row is mapped; an id with no matching row returns null.
            if (ds.Tables[0].Rows.Count > 0)
                return GetModel(ds.Tables[0].Rows[0]);
            else
                return null;
        }



        /// <summary>分页获取数据列表</summary>
        public DataByPage GetList()
        {
            DataByPage newDataByPage = new DataByPage();
            // The bracketed keywords are markers for DataByPage. Rows are sorted by sort
            // ascending, and the page size is left as DataByPage has it.
            newDataByPage.Sql = "[select] * [from] mx_productclassnav [where] 1=1 [order by] sort asc";
            newDataByPage.GetRecordSetByPage();

            return newDataByPage;
        }

        /// <summary>获取查询结果SQL语句</summary>
        protected string SelectSequel
        {
            get
            {
                // An empty field means the text has not been built yet. Assigning an empty string
                // through the setter therefore restores the default text on the next read.
                if (selectSequel == String.Empty) selectSequel = "Select *,1 PersistStatus  From [mx_productclassnav] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }
        private string selectSequel = String.Empty;

        /// <summary>条件为导航ID</summary>
        protected string UpdateWhereSequel
        {
            // Shared by Delete, both Amend overloads and GetModelID, so every single-row statement
            // keys on nid.
            get { return " Where [nid] = @nid"; }
        }

        /// <summary>获取输入参数</summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProductClassNav model)
        {
            // Index order is fixed: 0 is @nid, 1 is @cid, 2 is @name and 3 is @sort, and the Value
            // assignments below rely on it. Null model strings are assigned as they are, with no
            // substitution.
            SqlParameter[] parameters = {
					new SqlParameter("@nid", SqlDbType.Int,4),  
					new SqlParameter("@cid", SqlDbType.VarChar,100),
					new SqlParameter("@name", SqlDbType.VarChar,100),
					new SqlParameter("@sort", SqlDbType.Int,4)};
            parameters[0].Value = model.NID;
            parameters[1].Value = model.CID;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.Sort;

            return parameters;
        }

        /// <summary>ID条件的查询使用</summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@nid", id)};
            // The constructor infers the type from id, and DbType is then set to Int32 explicitly.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        #endregion
    }
}
