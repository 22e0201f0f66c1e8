/*
 * Reads and writes rows of the sa_adpicture table (Id, Name, ImgRarUrl, State, CreateTime, Notes)
 * as the IAdpicture implementation for SQL Server. Each method builds its SQL text, binds values
 * through SqlParameter objects where it has them, and hands both to SQLServerHelper to run. No
 * state is kept between calls, so the methods can be called in any order. Add, Update and GetModel
 * map between an Adpicture model and one row, GetList returns a DataSet, and GetAllList returns a
 * DataByPage ordered newest first.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.ShopAalliance.Advertising;
using QuameLor.Common.DataBase;
using QuameLor.Model.ShopAalliance.Advertising;

namespace QuameLor.SQLServerDAL.ShopAalliance.Advertising
{
	/// <summary>
	/// 数据访问类:Adpicture
	/// </summary>
	public class Adpicture:IAdpicture
	{
		public Adpicture()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Id)
		{
			// Counts rows with the given Id, and SQLServerHelper.Exists turns that query into the
			// bool result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sa_adpicture");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			return SQLServerHelper.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.ShopAalliance.Advertising.Adpicture model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sa_adpicture(");
			strSql.Append("Name,ImgRarUrl,State,CreateTime,Notes)");
			strSql.Append(" values (");
            strSql.Append("@Name,@ImgRarUrl,@State,@CreateTime,@Notes)");
            // The insert and select @@IDENTITY run as one batch, so GetSingle returns the identity
            // value this insert created; a new row with Id 57 gives back 57.
            strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,100),
					new SqlParameter("@ImgRarUrl", SqlDbType.VarChar,200),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Notes", SqlDbType.VarChar,200)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.ImgRarUrl;
			parameters[2].Value = model.State;
			parameters[3].Value = model.CreateTime;
            parameters[4].Value = model.Notes;
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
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
		public int Update(QuameLor.Model.ShopAalliance.Advertising.Adpicture model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sa_adpicture set ");
			strSql.Append("Name=@Name,");
			strSql.Append("ImgRarUrl=@ImgRarUrl,");
			strSql.Append("State=@State,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("Notes=@Notes");
			strSql.Append(" where Id=@Id ");
			// Parameters are bound by name, so @Id can come first in the array even though it ends
			// the SQL; the indices below follow the array order, not the SQL order.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,100),
					new SqlParameter("@ImgRarUrl", SqlDbType.VarChar,200),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Notes", SqlDbType.VarChar,200)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.ImgRarUrl;
			parameters[3].Value = model.State;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.Notes;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(int Id, string Name,string Value)
        {
            // Name is a column name, so it cannot be a parameter; it is wrapped in brackets and
            // each ] is doubled, so a]b becomes [a]]b], and a null Name becomes an empty name.
            String strSql = "update sa_adpicture set [" + (Name ?? "").Replace("]", "]]") + "]= @Value where Id=@Id";
            // Value has no explicit SqlDbType, so its type is taken from the string; a null Value
            // is sent as DBNull and sets the column to NULL.
            SqlParameter[] parameters = {
                    new SqlParameter("@Value", (object)Value ?? DBNull.Value),
                    new SqlParameter("@Id", SqlDbType.Int,4)};
            parameters[1].Value = Id;
            return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete sa_adpicture ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.ShopAalliance.Advertising.Adpicture GetModel(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,Name,ImgRarUrl,State,CreateTime,Notes from sa_adpicture ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			QuameLor.Model.ShopAalliance.Advertising.Adpicture model=new QuameLor.Model.ShopAalliance.Advertising.Adpicture();
			// Only the first returned row is read; when no row matches, the method returns null
			// rather than the empty model.
			DataSet ds=SQLServerHelper.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column yields DBNull, whose ToString is empty, so these checks skip Parse
				// and leave the model's default value in place.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				// Name, ImgRarUrl and Notes become the empty string when the column is NULL.
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				model.ImgRarUrl=ds.Tables[0].Rows[0]["ImgRarUrl"].ToString();
				if(ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
					model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				model.Notes=ds.Tables[0].Rows[0]["Notes"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 得到一个不分页数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,Name,ImgRarUrl,State,CreateTime,Notes ");
            strSql.Append(" FROM sa_adpicture ");
            // A blank strWhere returns every row; otherwise the text is appended as it stands, so
            // it must be a complete condition such as "State=1", and a null strWhere throws at
            // Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SQLServerHelper.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取全部图片
        /// </summary>
        /// <returns>分页数据</returns>
        public DataByPage GetAllList()
        {
            StringBuilder strSql = new StringBuilder();
            // The clauses are written with bracketed keywords into data.Sql, and
            // GetRecordSetByPage is called before returning, so the caller gets the object after
            // it has used this text.
            strSql.Append("[select] Id,Name,ImgRarUrl,State,CreateTime,Notes ");
            strSql.Append(" [from] sa_adpicture ");
            strSql.Append(" [where] 1=1 ");
            // The where clause 1=1 is always true, so every row is kept, ordered by CreateTime
            // with the newest first.
            strSql.Append(" [order by] CreateTime desc");
            DataByPage data = new DataByPage();
            data.Sql = strSql.ToString();
            data.GetRecordSetByPage();
            return data;
        }
		#endregion  BasicMethod
	}
}
