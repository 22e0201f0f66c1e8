/*
 * Reads and writes the thumbnail image size setting kept in mx_thumbnaillistsetting, where height
 * and width are stored as VarChar strings. Add inserts a row and returns its identity. Update
 * rewrites the row whose id matches the model's ID. GetModel loads a single row with an
 * unparameterised query. The other statements run through SQLServerHelper with SqlParameter
 * bindings.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:ThumbnailListSetting
	/// </summary>
	public class ThumbnailListSetting:IThumbnailListSetting
	{
		public ThumbnailListSetting()
		{}

		#region BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public  int Add(QuameLor.Model.SystemInfo.ThumbnailListSetting model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_thumbnaillistsetting(");
			strSql.Append("imgheight,imgwidth)");
			strSql.Append(" values (");
			strSql.Append("@imgheight,@imgwidth)");
			// The trailing select @@IDENTITY makes GetSingle return the identity produced by the
			// insert in the same batch.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@imgheight", SqlDbType.VarChar,50),
					new SqlParameter("@imgwidth", SqlDbType.VarChar,50)};
			parameters[0].Value = model.ImgHeight;
			parameters[1].Value = model.ImgWidth;

			object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
			// When GetSingle yields null, the method returns 1 instead of an identity value.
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
		public void Update(QuameLor.Model.SystemInfo.ThumbnailListSetting model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_thumbnaillistsetting set ");
			strSql.Append("imgheight=@imgheight,");
			strSql.Append("imgwidth=@imgwidth");
			// Only the row whose id equals model.ID changes. If no row matches, ExecuteSql still
			// runs and nothing is updated.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@imgheight", SqlDbType.VarChar,50),
					new SqlParameter("@imgwidth", SqlDbType.VarChar,50)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.ImgHeight;
			parameters[2].Value = model.ImgWidth;

			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		#endregion  BasicMethod

        public QuameLor.Model.SystemInfo.ThumbnailListSetting GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            // TOP 1 has no ORDER BY here, so if the table holds several rows, the query does not
            // fix which one comes back.
            strSql.Append("select  top 1 id,imgheight,imgwidth from mx_thumbnaillistsetting ");
            QuameLor.Model.SystemInfo.ThumbnailListSetting model = new QuameLor.Model.SystemInfo.ThumbnailListSetting();
            DataSet ds = SQLServerHelper.Query(strSql.ToString());
            // An empty table returns null instead of the freshly built model, so callers must
            // check for null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // ID is parsed only when the column text is non-empty, so a DBNull id leaves
                // model.ID at its default. Height and width become empty strings for DBNull,
                // because DBNull.ToString returns an empty string.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.ImgHeight = ds.Tables[0].Rows[0]["imgheight"].ToString();
                model.ImgWidth = ds.Tables[0].Rows[0]["imgwidth"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }
	}
}
