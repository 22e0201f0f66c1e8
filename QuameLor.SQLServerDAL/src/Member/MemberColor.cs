/*
 * Reads and writes rows of the mx_membercolor table, with each method building its SQL text and
 * handing it to SQLServerHelper. Add and Amend share one parameter array from ValueParas, so every
 * @-name in their SQL must match a name created there, and GetModelByID binds its key through
 * ValueIDPara. The readers map columns by position, so select lists and reader indexes must stay
 * in step. The two GetList overloads do not run a query directly; they pass a query string with
 * bracketed keywords to DataByPage.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:MemberColor
	/// </summary>
	public class MemberColor:IMemberColor
	{   
		#region IMemberColor 成员

        public int Add(QuameLor.Model.Member.MemberColor model)
        {
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_membercolor(");
            strSql.Append("name,color,sort,state)");
            strSql.Append(" values (");
            strSql.Append("@name,@color,@sort,@state)");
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

        /// <summary>
        /// Rewrites name, color, sort and state of the row whose id equals model.ID; id only
        /// selects the row, and an id with no row updates nothing.
        /// </summary>
        public void Amend(QuameLor.Model.Member.MemberColor model)
        {
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_membercolor set ");
            strSql.Append("name=@name,");
            strSql.Append("color=@color,");
            strSql.Append("sort=@sort,");
            strSql.Append("state=@state");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Deletes the rows whose ids appear in a comma-separated list. The whole string must be
        /// digits separated by commas, with optional spaces, or the method returns without running
        /// anything: "3, 5,7" gives where [id] in (3, 5,7), while null, "" or "3,a" deletes
        /// nothing.
        /// </summary>
        public void Delete(string id)
        {
            if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_membercolor ");
            strSql.Append(" where [id] in (" + id + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// Sets one named column of the row with the given id and returns ExecuteSql's result as an
        /// int, or 0 when that result is null. A column name cannot be bound as a parameter, so it
        /// is wrapped in square brackets with each ] doubled: "na]me" becomes [na]]me] and stays
        /// one identifier, and a null name becomes [].
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            String Sql = "Update [mx_membercolor] set ";
            Sql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            // Appends the shared Where [id] = @id clause, which is why @id is bound below.
            Sql += UpdateWhereSequel;
            SqlParameter[] parameters = { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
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

        /// <summary>
        /// Returns the row with the given id, or null when the reader is null or has no row. Reads
        /// are by ordinal, so indexes 0 to 4 must follow id, name, color, sort, state as selected.
        /// </summary>
        public QuameLor.Model.Member.MemberColor GetModelByID(int id)
        {
            QuameLor.Model.Member.MemberColor model = new QuameLor.Model.Member.MemberColor();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,name,color,sort,state from mx_membercolor ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dataReader != null && dataReader.Read())
                {
                    model.ID = Convert.ToInt32(dataReader[0]);
                    model.Name = Convert.ToString(dataReader[1]);
                    model.Color = Convert.ToString(dataReader[2]);
                    model.Sort = Convert.ToInt32(dataReader[3]);
                    model.State = Convert.ToInt32(dataReader[4]);
                }
                else
                {
                    model = null;
                }
            }
            return model;
        }

        /// <summary>
        /// Returns every row sorted by sort ascending; a null reader or an empty table gives an
        /// empty list.
        /// </summary>
        public System.Collections.Generic.List<QuameLor.Model.Member.MemberColor> GetAll()
        {
            System.Collections.Generic.List<QuameLor.Model.Member.MemberColor> list = new System.Collections.Generic.List<QuameLor.Model.Member.MemberColor>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,color,sort,state from mx_membercolor ");
            strSql.Append(" order by sort asc");
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Member.MemberColor model = new QuameLor.Model.Member.MemberColor();
                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.Name = Convert.ToString(dataReader[1]);
                        model.Color = Convert.ToString(dataReader[2]);
                        model.Sort = Convert.ToInt32(dataReader[3]);
                        model.State = Convert.ToInt32(dataReader[4]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Like GetAll() but with strWhere appended verbatim after where; a null or empty strWhere
        /// skips the clause and returns every row.
        /// </summary>
        public System.Collections.Generic.List<QuameLor.Model.Member.MemberColor> GetAll(string strWhere)
        {
            System.Collections.Generic.List<QuameLor.Model.Member.MemberColor> list = new System.Collections.Generic.List<QuameLor.Model.Member.MemberColor>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  id,name,color,sort,state from mx_membercolor ");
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
                        QuameLor.Model.Member.MemberColor model = new QuameLor.Model.Member.MemberColor();
                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.Name = Convert.ToString(dataReader[1]);
                        model.Color = Convert.ToString(dataReader[2]);
                        model.Sort = Convert.ToInt32(dataReader[3]);
                        model.State = Convert.ToInt32(dataReader[4]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The keywords are wrapped in square brackets in the text set as DataByPage.Sql, and
        /// GetRecordSetByPage runs before the object is returned. strWhere is the entire condition,
        /// so it must not be empty; GetList() passes 1=1 instead.
        /// </summary>
        public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
        {
            DataByPage dataByPage = new DataByPage();
            dataByPage.Sql = "[select] * [from] mx_membercolor [where] " + strWhere + " [order by] sort asc";
            dataByPage.GetRecordSetByPage();

            return dataByPage;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public QuameLor.Common.DataBase.DataByPage GetList()
        {
            DataByPage dataByPage = new DataByPage();
            dataByPage.Sql = "[select] * [from] mx_membercolor [where] 1=1 [order by] sort asc";
            dataByPage.GetRecordSetByPage();

            return dataByPage;
        }

        protected string UpdateWhereSequel { get { return " Where [id] = @id"; } }

        public IDbDataParameter[] ValueParas(QuameLor.Model.Member.MemberColor model)
        {
            SqlParameter[] parameters = new SqlParameter[]{						
					new SqlParameter("@id", SqlDbType.Int,4),						
					new SqlParameter("@name", SqlDbType.VarChar,20),						
					new SqlParameter("@color", SqlDbType.VarChar,50),						
					new SqlParameter("@sort", SqlDbType.Int,4),						
					new SqlParameter("@state", SqlDbType.Int,4)};

            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Color;
            parameters[3].Value = model.Sort;
            parameters[4].Value = model.State;

            return parameters;
        }

        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@id", id)};
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        #endregion
	}
}
