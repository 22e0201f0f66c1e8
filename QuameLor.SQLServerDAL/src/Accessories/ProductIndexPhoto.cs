/*
 * Reads and writes rows of the mx_productindexphoto table for the IProductIndexPhoto contract,
 * mapping each row to a ProductIndexPhoto model. Add and Amend both bind values through
 * ValueParas, which turns a model into a fixed, index-ordered parameter array, so the two
 * statements share the same parameter names. Single-row and list reads build their SQL, open a
 * reader through SQLServerHelper and copy columns by position, so the select list order and the
 * mapping order must stay in step. The GetList variants put a query string with bracketed keywords
 * into a DataByPage and call GetRecordSetByPage before returning that object.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Accessories
{
	/// <summary>
	/// 数据访问类:商城首页截取图
	/// </summary>
	public class ProductIndexPhoto:IProductIndexPhoto		
	{   
		#region IProductIndexPhoto 成员

        public int Add(QuameLor.Model.Accessories.ProductIndexPhoto model)
        {
            // The array also carries @id from model.ID; the insert text never names it, while
            // Amend's where clause depends on it.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_productindexphoto(");
            strSql.Append("albumId,picurl,picurl2,linkurl,name,sort,state)");
            strSql.Append(" values (");
            strSql.Append("@albumId,@picurl,@picurl2,@linkurl,@name,@sort,@state)");
            // The identity query runs in the same batch as the insert, so GetSingle gets the new
            // id back; a null result becomes 0 and anything else is converted to int.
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

        public void Amend(QuameLor.Model.Accessories.ProductIndexPhoto model)
        {
            // The target row is the one whose id equals model.ID, bound through the shared array's
            // @id entry; all seven other columns are overwritten with the model's values.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_productindexphoto set ");
            strSql.Append("albumId=@albumId,");
            strSql.Append("picurl=@picurl,");
            strSql.Append("picurl2=@picurl2,");
            strSql.Append("linkurl=@linkurl,");
            strSql.Append("name=@name,");
            strSql.Append("sort=@sort,");
            strSql.Append("state=@state");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        public void Delete(string id)
        {
            // Accepts only a comma-separated list of digit runs with optional whitespace, such as
            // " 3, 7 ,12"; null, an empty string or text like "3;x" returns without touching the
            // table.
            if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_productindexphoto ");
            // Since the regex lets through only digits, commas and spaces, the list goes straight
            // into the IN clause, e.g. "3,7" gives where [id] in (3,7).
            strSql.Append(" where [id] in (" + id + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        public int Amend(int id, string columnName, object value)
        {
            String Sql = "Update [mx_productindexphoto] set ";
            // The column name is bracket-quoted with each ] doubled, so "a]b" becomes [a]]b], and
            // a null name yields []; only the new value and the id are bound as parameters.
            Sql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            Sql += UpdateWhereSequel;
            SqlParameter[] parameters = { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
            // Whatever ExecuteSql returns is converted to int, with null mapped to 0.
            object obj = SQLServerHelper.ExecuteSql(Sql, parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public QuameLor.Model.Accessories.ProductIndexPhoto GetModelByID(int id)
        {
            QuameLor.Model.Accessories.ProductIndexPhoto model = new QuameLor.Model.Accessories.ProductIndexPhoto();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,albumId,picurl,picurl2,linkurl,name,sort,state from mx_productindexphoto ");
            strSql.Append(" where [id]=@id ");
            // ValueIDPara supplies the single @id parameter, typed as Int32.
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // Fields are read by ordinals 0 to 7 in select-list order; when no row matches,
                // the freshly constructed model is returned rather than null. Convert.ToString
                // turns a NULL text column into an empty string.
                if (dataReader != null && dataReader.Read())
                {
                    model.ID = Convert.ToInt32(dataReader[0]);
                    model.albumId = Convert.ToInt32(dataReader[1]);
                    model.picurl = Convert.ToString(dataReader[2]);
                    model.picurl2 = Convert.ToString(dataReader[3]);
                    model.linkurl = Convert.ToString(dataReader[4]);
                    model.name = Convert.ToString(dataReader[5]);
                    model.sort = Convert.ToInt32(dataReader[6]);
                    model.state = Convert.ToInt32(dataReader[7]);
                }
            }
            return model;
        }

        public System.Collections.Generic.List<QuameLor.Model.Accessories.ProductIndexPhoto> GetAll()
        {
            System.Collections.Generic.List<QuameLor.Model.Accessories.ProductIndexPhoto> list = new System.Collections.Generic.List<QuameLor.Model.Accessories.ProductIndexPhoto>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,albumId,picurl,picurl2,linkurl,name,sort,state from mx_productindexphoto ");
            // 1=1 keeps the where clause valid with no further conditions; rows come back ordered
            // by sort ascending.
            strSql.Append(" where 1=1");
            strSql.Append(" order by sort asc");
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Accessories.ProductIndexPhoto model = new QuameLor.Model.Accessories.ProductIndexPhoto();
                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.albumId = Convert.ToInt32(dataReader[1]);
                        model.picurl = Convert.ToString(dataReader[2]);
                        model.picurl2 = Convert.ToString(dataReader[3]);
                        model.linkurl = Convert.ToString(dataReader[4]);
                        model.name = Convert.ToString(dataReader[5]);
                        model.sort = Convert.ToInt32(dataReader[6]);
                        model.state = Convert.ToInt32(dataReader[7]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        public System.Collections.Generic.List<QuameLor.Model.Accessories.ProductIndexPhoto> GetAll(string strWhere)
        {
            System.Collections.Generic.List<QuameLor.Model.Accessories.ProductIndexPhoto> list = new System.Collections.Generic.List<QuameLor.Model.Accessories.ProductIndexPhoto>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,albumId,picurl,picurl2,linkurl,name,sort,state from mx_productindexphoto ");

            // strWhere is appended as raw SQL after where, so callers pass a complete condition;
            // null or empty returns every row, still ordered by sort.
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
                        QuameLor.Model.Accessories.ProductIndexPhoto model = new QuameLor.Model.Accessories.ProductIndexPhoto();
                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.albumId = Convert.ToInt32(dataReader[1]);
                        model.picurl = Convert.ToString(dataReader[2]);
                        model.picurl2 = Convert.ToString(dataReader[3]);
                        model.linkurl = Convert.ToString(dataReader[4]);
                        model.name = Convert.ToString(dataReader[5]);
                        model.sort = Convert.ToInt32(dataReader[6]);
                        model.state = Convert.ToInt32(dataReader[7]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
        {
            DataByPage dataByPage = new DataByPage();

            // There is no empty check here, so the caller's text always fills the slot between
            // [where] and [order by].
            dataByPage.Sql = "[select] * [from] mx_productindexphoto [where] " + strWhere + " [order by] sort asc";
            // The records are fetched before the object is returned, so callers read the results
            // from the returned DataByPage.
            dataByPage.GetRecordSetByPage();

            return dataByPage;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public QuameLor.Common.DataBase.DataByPage GetList()
        {
            DataByPage dataByPage = new DataByPage();

            dataByPage.Sql = "[select] * [from] mx_productindexphoto [where] 1=1 [order by] sort asc";
            dataByPage.GetRecordSetByPage();

            return dataByPage;
        }

        public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
        {
            DataByPage dataByPage = new DataByPage();

            // Both the condition and the order field go in as raw text, e.g. where "state=1" and
            // orderfield "sort desc" give ... [where]  state=1 [order by] sort desc.
            dataByPage.Sql = "[select] * [from] mx_productindexphoto [where]  " + where + " [order by] " + orderfield + " ";
            // PageSize is assigned before GetRecordSetByPage runs.
            dataByPage.PageSize = pagesize;
            dataByPage.GetRecordSetByPage();

            return dataByPage;
        }



        protected string UpdateWhereSequel { get { return " Where [id] = @id"; } }

        public IDbDataParameter[] ValueParas(QuameLor.Model.Accessories.ProductIndexPhoto model)
        {
            // Values are assigned by index below, so this array's order and those assignments must
            // match; the three URL fields are VarChar 200 and name is VarChar 50.
            SqlParameter[] parameters = new SqlParameter[]{						
					new SqlParameter("@id", SqlDbType.Int,4),						
					new SqlParameter("@albumId", SqlDbType.Int,4),						
					new SqlParameter("@picurl", SqlDbType.VarChar,200),						
					new SqlParameter("@picurl2", SqlDbType.VarChar,200),						
					new SqlParameter("@linkurl", SqlDbType.VarChar,200),						
					new SqlParameter("@name", SqlDbType.VarChar,50),						
					new SqlParameter("@sort", SqlDbType.Int,4),						
					new SqlParameter("@state", SqlDbType.Int,4)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.albumId;
            parameters[2].Value = model.picurl;
            parameters[3].Value = model.picurl2;
            parameters[4].Value = model.linkurl;
            parameters[5].Value = model.name;
            parameters[6].Value = model.sort;
            parameters[7].Value = model.state;

            return parameters;
        }

        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@id", id)};
            // The parameter is built from a boxed int, and its DbType is then set to Int32
            // explicitly.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        #endregion
	}
}
