/*
 * Reads and writes mx_memberstyle rows (id, name, sort, state), with the same methods and row
 * mapping as MemberColor but without a color column. Add and Amend share ValueParas, and
 * GetModelByID binds its key through ValueIDPara. The readers map columns by ordinal, so select
 * lists and reader indexes must stay in step. Delete differs from the colour version: it filters
 * the id list part by part instead of rejecting it as a whole.
 */
using System;
using System.Data;
using QuameLor.Model.Member;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// MemberStyle DALClass
	/// </summary>
	public class MemberStyle : IMemberStyle
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(QuameLor.Model.Member.MemberStyle model)
        {
            // Inserts name, sort and state and returns the new identity from select @@IDENTITY, or
            // 0 when GetSingle returns null; the @id parameter from ValueParas is not used by this
            // text.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_memberstyle(");
            strSql.Append("name,sort,state)");
            strSql.Append(" values (");
            strSql.Append("@name,@sort,@state)");
            strSql.Append(";select @@IDENTITY");
	        object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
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
        /// 修改
        /// </summary>
        public void Amend(QuameLor.Model.Member.MemberStyle model)
        {
            // Rewrites name, sort and state of the row whose id is model.ID; an id with no row
            // updates nothing.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_memberstyle set ");
            strSql.Append("name=@name,");
            strSql.Append("sort=@sort,");
            strSql.Append("state=@state");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
        }
		/// <summary>
		/// 批量删除
		/// </summary>
        public void Delete(string id)
        {
            // Keeps only the comma-separated parts that parse as int and writes them back with
            // ToString: "4, x, 007" becomes the list 4,7. A null id is treated as an empty string.
            List<string> idList = new List<string>();
            foreach (string part in (id ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                    idList.Add(value.ToString());
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_memberstyle ");
            // The joined list contains only the integers produced above; when no part parsed, the
            // parentheses hold nothing.
            strSql.Append(" where [id] in (" + string.Join(",", idList.ToArray()) + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
		/// <summary>
		/// 修改单个字段
		/// </summary>
		public int Amend(int id,string columnName,object value)
		{
			// Updates the column named by columnName, placed in brackets with every ] doubled so
			// the name stays one identifier. Returns ExecuteSql's result as an int, or 0 when that
			// result is null.
			string s = "Update [mx_memberstyle] set ";
			s += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
			s += UpdateWhereSequel;			
			SqlParameter[] param = new SqlParameter[] {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", id)
			}; 
			object obj= SQLServerHelper.ExecuteSql(s,param);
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
		/// 获取指定ID的model对象
		/// </summary>
        public QuameLor.Model.Member.MemberStyle GetModelByID(int id)
        {
            // model is set to null when the reader is null or has no row; reads are by ordinal in
            // the order id, name, sort, state.
            QuameLor.Model.Member.MemberStyle model= new QuameLor.Model.Member.MemberStyle();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,name,sort,state from mx_memberstyle ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(strSql.ToString(),parameters))
            { 
                if (sdr!=null &&  sdr.Read())
                {
                         model.ID = Convert.ToInt32(sdr[0]);
                         model.Name = Convert.ToString(sdr[1]);
                         model.Sort =Convert.ToInt32(sdr[2]);
                         model.State =Convert.ToInt32(sdr[3]);
                }
                else
                {
                    model = null;
                }
            }
			return model;
        }
        /// <summary>
        /// 获取会员类型
        /// </summary>
        public List<QuameLor.Model.Member.MemberStyle> GetAll()
        {
            // Returns all styles sorted by sort ascending; a null reader or an empty table gives
            // an empty list.
            List<QuameLor.Model.Member.MemberStyle> list = new List<QuameLor.Model.Member.MemberStyle>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,sort,state from mx_memberstyle ");
            strSql.Append(" order by sort asc");
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (sdr != null)
                {
                    while (sdr.Read())
                    {
                        QuameLor.Model.Member.MemberStyle model = new QuameLor.Model.Member.MemberStyle();
                        model.ID= Convert.ToInt32(sdr[0]);
                        model.Name = Convert.ToString(sdr[1]);
                        model.Sort = Convert.ToInt32(sdr[2]);
                        model.State = Convert.ToInt32(sdr[3]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取会员类型
        /// </summary>
        public List<QuameLor.Model.Member.MemberStyle> GetAll(string strWhere)
        {
            List<QuameLor.Model.Member.MemberStyle> list = new List<QuameLor.Model.Member.MemberStyle>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,sort,state from mx_memberstyle ");
            // strWhere is appended verbatim after where; a null or empty value returns every
            // style.
            if(strWhere!=null && strWhere!="")
            {
                strSql.Append("where "+strWhere+" ");
            }
            strSql.Append(" order by sort asc");
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (sdr != null)
                {
                    while (sdr.Read())
                    {
                        QuameLor.Model.Member.MemberStyle model = new QuameLor.Model.Member.MemberStyle();
                        model.ID = Convert.ToInt32(sdr[0]);
                        model.Name = Convert.ToString(sdr[1]);
                        model.Sort = Convert.ToInt32(sdr[2]);
                        model.State = Convert.ToInt32(sdr[3]);
                        list.Add(model);
                    }
                }
            }
            return list;
        }
		/// <summary>
		/// 获取分页列表
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage db =new DataByPage();
            // The keywords are bracketed in the text set as DataByPage.Sql, and GetRecordSetByPage
            // runs before the object is returned. strWhere is the entire condition, so it must not
            // be empty; GetList() passes 1=1 instead.
            string sql = "[select] * [from] mx_memberstyle [where] " + strWhere + " [order by] sort asc";
			db.Sql = sql;
			db.GetRecordSetByPage();
			return db;
		}
		public DataByPage GetList()
		{
			DataByPage db =new DataByPage();
            string sql = "[select] * [from] mx_memberstyle [where] 1=1 [order by] sort asc";
			db.Sql = sql;
			db.GetRecordSetByPage();
			return db;
		}
        /// <summary>
        /// 按ID更新的条件
        /// </summary>
        protected string UpdateWhereSequel
		{
			get
			{
				// Binds @id, which the single-column Amend supplies alongside @Value.
				return " Where [id] = @id";
			}
        }
		#region //引用函数
        public IDbDataParameter[] ValueParas(QuameLor.Model.Member.MemberStyle model)
        {
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.VarChar,50),
					new SqlParameter("@sort", SqlDbType.Int,4),
					new SqlParameter("@state", SqlDbType.Int,4)};
            parameters[0].Value =model.ID;
            parameters[1].Value =model.Name;
            parameters[2].Value =model.Sort;
            parameters[3].Value =model.State;
            return parameters;
        }
		public IDbDataParameter[] ValueIDPara(int id)
		{
			SqlParameter[] plist = new SqlParameter[]{
					new SqlParameter("@id", id)
			}; 
			plist[0].DbType = DbType.Int32;
			return plist;
		}
		#endregion
	}
}
