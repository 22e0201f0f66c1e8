/*
 * Data access for mx_proindexalbum, album rows that hold a name, a first picture path, a sort
 * value and a state. Add and Amend(model) share the parameter set from ValueParas, GetModelByID
 * uses ValueIDPara, and Amend(id, column, value) combines a bracketed column with
 * UpdateWhereSequel. List reads are ordered by sort ascending and mapped by ordinal into the
 * ProIndexAlbum model. The three paged methods configure DataByPage, and one of them also takes a
 * page size and an order column. Everything runs through SQLServerHelper.
 */
using System;
using System.Data;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.Accessories;
using QuameLor.Model.Accessories;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace QuameLor.SQLServerDAL.Accessories
{
    /// <summary>
    /// 相册集
    /// </summary>
    public class ProIndexAlbum : IDAL.Accessories.IProIndexAlbum
    {
        /// <summary>
        /// 插入一条数据
        /// </summary>
        public int Add(QuameLor.Model.Accessories.ProIndexAlbum model)
        {
            // ValueParas supplies @id as well, which the insert text does not use.
            SqlParameter[] prams = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_proindexalbum(");
            strSql.Append("albumname,firstpic,sort,state)");
            strSql.Append(" values (");
            strSql.Append("@albumname,@firstpic,@sort,@state)");
            // The trailing select returns the new identity from the same batch; a null from
            // GetSingle is reported as 0.
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), prams);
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
        public void Amend(QuameLor.Model.Accessories.ProIndexAlbum model)
        {
            // The row to overwrite is chosen by model.ID through @id.
            SqlParameter[] prams = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_proindexalbum set ");
            strSql.Append("albumname=@albumname,");
            strSql.Append("firstpic=@firstpic,");
            strSql.Append("sort=@sort,");
            strSql.Append("state=@state");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), prams);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public void Delete(string id)
        {
            // Rebuilds the id list from parsed integers. Each part is trimmed of spaces and then
            // of single quotes, so " '5', 6,x" becomes "5,6" and the bad part is dropped.
            StringBuilder idList = new StringBuilder();
            foreach (string part in (id ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim().Trim('\''), out value))
                {
                    // A comma is written only before the second and later values.
                    idList.Append(idList.Length > 0 ? "," : "").Append(value);
                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_proindexalbum ");
            strSql.Append(" where [id] in (" + idList.ToString() + ") ");
            // Runs without parameters, since only reformatted integers reach the statement text.
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 更新设置指定的值
        /// </summary>
        /// <param name="id">需要修改的数据ID</param>
        /// <param name="columnName">需要修改数据的字段名称</param>
        /// <param name="value">要修改的数据值</param>
        /// <returns>成功返回大于0</returns>
        public int Amend(int id, string columnName, object value)
        {
            // Updates one column. The name is bracketed with ] doubled, so "a]b" becomes [a]]b],
            // the value is bound as @Value, and UpdateWhereSequel restricts the change to @id. The
            // ExecuteSql result is converted to int, with null giving 0.
            string sql = "Update [mx_proindexalbum] set ";
            sql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            sql += UpdateWhereSequel;
            SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
            object obj = SQLServerHelper.ExecuteSql(sql, paras);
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
        public QuameLor.Model.Accessories.ProIndexAlbum GetModelByID(int id)
        {
            // The model is created before the query and returned even when no row is read, so a
            // missing id yields an object with default values instead of null. Callers cannot test
            // for null to detect a missing record.
            QuameLor.Model.Accessories.ProIndexAlbum model = new QuameLor.Model.Accessories.ProIndexAlbum();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,albumname,firstpic,sort,state from mx_proindexalbum ");
            strSql.Append(" where [id]=@id ");
            SqlParameter[] prams = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader reader = SQLServerHelper.ExecuteReader(strSql.ToString(), prams))
            {
                // A null reader also leaves the model at its defaults.
                if (reader != null)
                {
                    if (reader.Read())
                    {
                        model.ID = Convert.ToInt32(reader[0]);
                        model.albumname = Convert.ToString(reader[1]);
                        model.firstpic = Convert.ToString(reader[2]);
                        model.sort = Convert.ToInt32(reader[3]);
                        model.state = Convert.ToInt32(reader[4]);
                    }
                }
            }
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Accessories.ProIndexAlbum> GetAll()
        {
            List<QuameLor.Model.Accessories.ProIndexAlbum> temp = new List<QuameLor.Model.Accessories.ProIndexAlbum>();
            StringBuilder strSql = new StringBuilder();
            // The column order here must match the ordinal reads 0 to 4 below.
            strSql.Append("select id,albumname,firstpic,sort,state from mx_proindexalbum ");
            strSql.Append(" where 1=1");
            // Returns all rows, lowest sort first.
            strSql.Append(" order by sort asc");
            using (SqlDataReader reader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        QuameLor.Model.Accessories.ProIndexAlbum model = new QuameLor.Model.Accessories.ProIndexAlbum();
                        model.ID = Convert.ToInt32(reader[0]);
                        model.albumname = Convert.ToString(reader[1]);
                        model.firstpic = Convert.ToString(reader[2]);
                        model.sort = Convert.ToInt32(reader[3]);
                        model.state = Convert.ToInt32(reader[4]);
                        temp.Add(model);
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Accessories.ProIndexAlbum> GetAll(string strWhere)
        {
            List<QuameLor.Model.Accessories.ProIndexAlbum> temp = new List<QuameLor.Model.Accessories.ProIndexAlbum>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,albumname,firstpic,sort,state from mx_proindexalbum ");
            // strWhere is appended unchanged; null or empty text returns every row, still ordered
            // by sort.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }
            strSql.Append(" order by sort asc");
            using (SqlDataReader reader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        QuameLor.Model.Accessories.ProIndexAlbum model = new QuameLor.Model.Accessories.ProIndexAlbum();
                        model.ID = Convert.ToInt32(reader[0]);
                        model.albumname = Convert.ToString(reader[1]);
                        model.firstpic = Convert.ToString(reader[2]);
                        model.sort = Convert.ToInt32(reader[3]);
                        model.state = Convert.ToInt32(reader[4]);
                        temp.Add(model);
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetList(string strWhere)
        {
            DataByPage list = new DataByPage();
            // strWhere goes unchanged after the [where] marker, with pages ordered by sort
            // ascending; GetList() passes 1=1 for all rows.
            list.Sql = "[select] * [from] mx_proindexalbum [where] " + strWhere + " [order by] sort asc";
            list.GetRecordSetByPage();
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage list = new DataByPage();
            list.Sql = "[select] * [from] mx_proindexalbum [where] 1=1 [order by] sort asc";
            list.GetRecordSetByPage();
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
        {
            // Unlike the other paged lists, the caller picks both the condition and the order
            // column, and each is inserted as given; an orderfield such as "sort desc" ends up
            // after the [order by] marker.
            DataByPage list = new DataByPage();
            list.Sql = "[select] * [from] mx_proindexalbum [where]  " + where + " [order by] " + orderfield + " ";
            // PageSize is assigned before GetRecordSetByPage is called, so the caller's size is
            // already set when the records are fetched.
            list.PageSize = pagesize;
            list.GetRecordSetByPage();
            return list;
        }
        #region BasicMethod
        protected string UpdateWhereSequel
        {
            get { return " Where [id] = @id"; }
        }
        /// <summary>
        /// 设置参数值
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Accessories.ProIndexAlbum model)
        {
            // Always returns five parameters in the order @id, @albumname, @firstpic, @sort,
            // @state, typed and sized here; Add and Amend(model) cast the array back to
            // SqlParameter[].
            SqlParameter[] prams = {
					new SqlParameter("@id", SqlDbType.Int,4),
                    new SqlParameter("@albumname", SqlDbType.VarChar,50),
                    new SqlParameter("@firstpic", SqlDbType.VarChar,200),
                    new SqlParameter("@sort", SqlDbType.Int,4),
                    new SqlParameter("@state", SqlDbType.Int,4)
            };
            prams[0].Value = model.ID;
            prams[1].Value = model.albumname;
            prams[2].Value = model.firstpic;
            prams[3].Value = model.sort;
            prams[4].Value = model.state;
            return prams;
        }
        /// <summary>
        /// 设置参数值
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            // Builds the single @id parameter for GetModelByID and sets its DbType to Int32
            // explicitly.
            SqlParameter[] prams = { new SqlParameter("@id", id) };
            prams[0].DbType = DbType.Int32;
            return prams;
        }
        #endregion BasicMethod
    }
}
