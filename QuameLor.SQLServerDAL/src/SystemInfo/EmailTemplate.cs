/*
 * Maintains email templates in mx_emailtemplate. ValueParas turns a model into typed parameters
 * for Add and the full Amend, and Add returns the new identity. Delete takes a comma-separated id
 * list, and the second Amend rewrites one named column. Reads map columns by position: one row
 * into a model that is never null, whole lists with an optional raw filter, or DataByPage paging.
 */
namespace QuameLor.SQLServerDAL.SystemInfo
{
    using QuameLor.Common.DataBase;
    using QuameLor.IDAL.SystemInfo;
    using QuameLor.Model.SystemInfo;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// EmailTemplate		
    /// </summary>
    public class EmailTemplate : IEmailTemplate
    {
        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns>判断返加值,如果大于0表示成功,相反则失败</returns>
        public int Add(QuameLor.Model.SystemInfo.EmailTemplate model)
        {
            // The @id parameter from ValueParas is sent along but is not used by the insert.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into mx_emailtemplate(");
            sql.Append("name,path,remark,state,emailcontent)");
            sql.Append(" values (");
            sql.Append("@name,@path,@remark,@state,@emailcontent)");
            // The trailing select @@IDENTITY makes GetSingle return the session's last identity,
            // normally the new template's id; null maps to 0.
            sql.Append(";select @@IDENTITY");

            object obj = SQLServerHelper.GetSingle(sql.ToString(), parameters);
            if (obj == null)
                return 0;

            return Convert.ToInt32(obj);
        }
        #endregion

        #region 添加修改删除数据方法及字符串方法

        #region 添加或修改更新
        /// <summary>
        /// 添加或修改更新
        /// </summary>
        /// <param name="model">传入的实体</param>
        public void Amend(QuameLor.Model.SystemInfo.EmailTemplate model)
        {
            // Every column except id is overwritten from the model, and the row is chosen by @id.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder sql = new StringBuilder();
            sql.Append("update mx_emailtemplate set ");

            sql.Append("name=@name,");
            sql.Append("path=@path,");
            sql.Append("remark=@remark,");
            sql.Append("state=@state,");
            sql.Append("emailcontent=@emailcontent");
            sql.Append(" where id=@id ");

            SQLServerHelper.ExecuteSql(sql.ToString(), parameters);
        }
        #endregion

        #region 删除数据操作
        /// <summary>
        /// 删除数据操作
        /// </summary>
        /// <param name="id">删除指定的编号</param>
        public void Delete(string id)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            List<string> names = new List<string>();
            // Unlike BankInfo.Delete, nothing is parsed or skipped: every part, even an empty one,
            // becomes a string parameter. So "3, 4" sends '3' and '4', and null or "" still runs
            // the delete with one empty value. Comparing that text with [id] is left to the
            // server.
            foreach (string part in (id ?? "").Split(','))
            {
                // Names follow the parameter count, giving @id0, @id1 and so on in the IN list.
                string name = "@id" + parameters.Count;
                names.Add(name);
                parameters.Add(new SqlParameter(name, part.Trim()));
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("delete from mx_emailtemplate ");
            sql.Append(" where [id] in (" + string.Join(",", names) + ") ");
            SQLServerHelper.ExecuteSql(sql.ToString(), parameters.ToArray());
        }
        #endregion

        #region 更新某一列
        /// <summary>
        /// 更新某一列
        /// </summary>
        /// <param name="id">更新的编号</param>
        /// <param name="columnName">表示的列名</param>
        /// <param name="value">值</param>
        public int Amend(int id, string columnName, object value)
        {
            string UpSql = "Update [mx_emailtemplate] set ";
            // Brackets around the column name, with ] doubled, keep it a single identifier; "a]b"
            // becomes [a]]b].
            UpSql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            UpSql += UpdateWhereSequel;
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value), 
					new SqlParameter("@id", id)			};
            // The helper's result is converted to int, or 0 when null.
            object obj = SQLServerHelper.ExecuteSql(UpSql, parameters);
            if (obj == null)
                return 0;

            return Convert.ToInt32(obj);
        }
        #endregion

        #endregion

        #region 查询数据方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.SystemInfo.EmailTemplate GetModelByID(int id)
        {
            // Allocated up front, so a missing id returns a template with default values, not
            // null.
            QuameLor.Model.SystemInfo.EmailTemplate model = new QuameLor.Model.SystemInfo.EmailTemplate();
            StringBuilder sql = new StringBuilder();
            sql.Append("select  top 1 id,name,path,remark,state,emailcontent from mx_emailtemplate ");
            sql.Append(" where [id]=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);

            using (System.Data.SqlClient.SqlDataReader dataReader = SQLServerHelper.ExecuteReader(sql.ToString(), parameters))
            {
                if (dataReader != null && dataReader.Read())
                {
                    // Indexes follow the select list: id, name, path, remark, state, emailcontent.
                    // id and state throw on NULL, while text columns become empty strings.
                    model.ID = Convert.ToInt32(dataReader[0]);
                    model.Name = Convert.ToString(dataReader[1]);
                    model.Path = Convert.ToString(dataReader[2]);
                    model.Remark = Convert.ToString(dataReader[3]);
                    model.State = Convert.ToInt32(dataReader[4]);
                    model.EmailContent = Convert.ToString(dataReader[5]);
                }
            }
            return model;
        }

        #region 得到数据集方法
        /// <summary>
        /// There is no ORDER BY, so row order is whatever the server returns. An empty table gives
        /// an empty list.
        /// </summary>
        public List<QuameLor.Model.SystemInfo.EmailTemplate> GetAll()
        {
            List<QuameLor.Model.SystemInfo.EmailTemplate> list = new List<QuameLor.Model.SystemInfo.EmailTemplate>();
            StringBuilder sql = new StringBuilder();
            sql.Append("select id,name,path,remark,state,emailcontent from mx_emailtemplate ");

            using (System.Data.SqlClient.SqlDataReader dataReader = SQLServerHelper.ExecuteReader(sql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.SystemInfo.EmailTemplate info = new QuameLor.Model.SystemInfo.EmailTemplate();
                        info.ID = Convert.ToInt32(dataReader[0]);
                        info.Name = Convert.ToString(dataReader[1]);
                        info.Path = Convert.ToString(dataReader[2]);
                        info.Remark = Convert.ToString(dataReader[3]);
                        info.State = Convert.ToInt32(dataReader[4]);
                        info.EmailContent = Convert.ToString(dataReader[5]);
                        list.Add(info);
                    }
                }
            }
            return list;
        }

        public List<QuameLor.Model.SystemInfo.EmailTemplate> GetAll(string strWhere)
        {
            List<QuameLor.Model.SystemInfo.EmailTemplate> list = new List<QuameLor.Model.SystemInfo.EmailTemplate>();
            StringBuilder sql = new StringBuilder();
            sql.Append("select id,name,path,remark,state,emailcontent from mx_emailtemplate ");
            // strWhere goes in after the WHERE keyword exactly as written; null or empty returns
            // every template.
            if (strWhere != null && strWhere != "")
            {
                sql.Append("where " + strWhere + " ");
            }

            using (System.Data.SqlClient.SqlDataReader dataReader = SQLServerHelper.ExecuteReader(sql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.SystemInfo.EmailTemplate info = new QuameLor.Model.SystemInfo.EmailTemplate();
                        info.ID = Convert.ToInt32(dataReader[0]);
                        info.Name = Convert.ToString(dataReader[1]);
                        info.Path = Convert.ToString(dataReader[2]);
                        info.Remark = Convert.ToString(dataReader[3]);
                        info.State = Convert.ToInt32(dataReader[4]);
                        info.EmailContent = Convert.ToString(dataReader[5]);
                        list.Add(info);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 分页方法
        public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
        {
            DataByPage dataByPage = new DataByPage();
            // Unlike Article.GetList there is no leading 1=1, so strWhere must be a complete
            // condition such as "state=1".
            dataByPage.Sql = "[select] * [from] mx_emailtemplate [where] " + strWhere + " [order by] id asc";
            dataByPage.GetRecordSetByPage();
            return dataByPage;
        }

        public QuameLor.Common.DataBase.DataByPage GetList()
        {
            DataByPage dataByPage = new DataByPage();
            // Unfiltered list ordered by id, paged by DataByPage.
            dataByPage.Sql = "[select] * [from] mx_emailtemplate [where] 1=1 [order by] id asc";
            dataByPage.GetRecordSetByPage();
            return dataByPage;
        }
        #endregion
        #endregion

        #region SQL语句
        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [id] = @id";
            }
        }
        #endregion

        #region 数据参数
        /// <summary>
		/// 赋值参数
		/// </summary>
        public System.Data.IDbDataParameter[] ValueParas(QuameLor.Model.SystemInfo.EmailTemplate model)
        {
            // emailcontent uses the Text type, so template bodies are not limited to the 200
            // characters allowed for path and remark.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.VarChar,50),
					new SqlParameter("@path", SqlDbType.VarChar,200),
					new SqlParameter("@remark", SqlDbType.VarChar,200),
					new SqlParameter("@state", SqlDbType.Int,4),
					new SqlParameter("@emailcontent", SqlDbType.Text)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Path;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.State;
            parameters[5].Value = model.EmailContent;

            return parameters;
        }

        /// <summary>
        /// 赋值ID
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", id)};
            // DbType is set to Int32 explicitly for the id lookup.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        #endregion
    }
}
