/*
 * Maintains the sa_webcategories table of site categories, each with an Id, Name, OrderId and
 * State, for the IWebCategories contract. Single-row operations bind typed SqlParameters and pass
 * them to SQLServerHelper. Add returns the Id the database assigns, and the one-column Update
 * checks the column name before placing it in the SQL. Listing takes two routes: GetList hands a
 * filter to DataByPage for paged retrieval, while GetStateList reads rows with State 1 in OrderId
 * order and maps each into a model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.ShopAalliance.SystemInfo;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.SQLServerDAL.ShopAalliance.SystemInfo
{
	/// <summary>
	/// 数据访问类:WebCategories
	/// </summary>
	public class WebCategories:IWebCategories
	{
		public WebCategories()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sa_webcategories");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			return SQLServerHelper.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(QuameLor.Model.ShopAalliance.SystemInfo.WebCategories model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sa_webcategories(");
			strSql.Append("Name,OrderId,State)");
			strSql.Append(" values (");
			strSql.Append("@Name,@OrderId,@State)");
			// Appending select @@IDENTITY makes the batch return the identity value generated by
			// the insert, which GetSingle reads back as the new Id. Id itself is never inserted.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@OrderId", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.OrderId;
			parameters[2].Value = model.State;

			// When GetSingle yields null the method returns 1. Otherwise the returned value, for
			// example the numeric 42, is converted to the int 42.
			object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.ShopAalliance.SystemInfo.WebCategories model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sa_webcategories set ");
			strSql.Append("Name=@Name,");
			strSql.Append("OrderId=@OrderId,");
			strSql.Append("State=@State");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@OrderId", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.OrderId;
			parameters[3].Value = model.State;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一个字段
		/// </summary>
		public int Update(int Id, string Name, string Value)
		{
			// A column name cannot be a parameter, so it is concatenated into the SQL, and this
			// pattern accepts only a letter or underscore followed by letters, digits or
			// underscores. OrderId passes, while null, "2x" or "Name=1" fail, and the method then
			// returns 0 without touching the database.
			if (Name == null || !System.Text.RegularExpressions.Regex.IsMatch(Name, "^[A-Za-z_][A-Za-z0-9_]*$"))
			{
				return 0;
			}
			string strSql="update sa_webcategories set "+Name+"=@Value where Id=@Id";
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Value", SqlDbType.NVarChar)};
			parameters[0].Value = Id;
			// A null Value is sent as DBNull, so the column is set to SQL NULL.
			parameters[1].Value = (object)Value ?? DBNull.Value;
			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete sa_webcategories ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.ShopAalliance.SystemInfo.WebCategories GetModel(int Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,Name,OrderId,State from sa_webcategories ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            QuameLor.Model.ShopAalliance.SystemInfo.WebCategories model = new QuameLor.Model.ShopAalliance.SystemInfo.WebCategories();
            DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull columns turn into empty strings through ToString(), so each integer is
                // parsed only when text is present; otherwise the model keeps its default. When no
                // row matches, the method returns null instead of a model.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                {
                    model.OrderId = int.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得列表记录
        /// </summary>
        public DataByPage GetList(string strWhere)
        {

            DataByPage page = new DataByPage();
            // strWhere is appended right after where 1=1, so it must be empty or begin with a
            // connector, for example " and State=1". Results are always sorted by OrderId
            // ascending, and the bracketed keywords are passed to DataByPage as they stand.
            page.Sql = "[select] * [from] sa_webcategories [where] 1=1 " + strWhere + " [order by] OrderId asc";
            // GetRecordSetByPage is called only after Sql has been assigned, and the same page
            // object is returned after that call.
            page.GetRecordSetByPage();


            return page;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.ShopAalliance.SystemInfo.WebCategories> GetStateList()
        {
            // Only categories with State equal to 1 are read, in OrderId order. The list keeps
            // that order, and an empty result gives an empty list rather than null.
            string sql = "select * from sa_webcategories where State=1 order by OrderId";
            List<QuameLor.Model.ShopAalliance.SystemInfo.WebCategories> list = new List<Model.ShopAalliance.SystemInfo.WebCategories>();
            DataSet ds = SQLServerHelper.Query(sql);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                QuameLor.Model.ShopAalliance.SystemInfo.WebCategories model = new QuameLor.Model.ShopAalliance.SystemInfo.WebCategories();

                // Each integer column is parsed only when its text is non-empty, so a NULL leaves
                // the model's default in place instead of making int.Parse throw.
                if (ds.Tables[0].Rows[i]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[i]["Id"].ToString());
                }
                model.Name = ds.Tables[0].Rows[i]["Name"].ToString();
                if (ds.Tables[0].Rows[i]["OrderId"].ToString() != "")
                {
                    model.OrderId = int.Parse(ds.Tables[0].Rows[i]["OrderId"].ToString());
                }
                if (ds.Tables[0].Rows[i]["State"].ToString() != "")
                {
                    model.State = int.Parse(ds.Tables[0].Rows[i]["State"].ToString());
                }
                list.Add(model); 
            }
            return list;
        }

        #endregion  BasicMethod

    }
}
