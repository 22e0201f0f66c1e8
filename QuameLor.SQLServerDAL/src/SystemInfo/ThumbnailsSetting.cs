/*
 * Writes and reads the image settings row of mx_thumbnailssetting: type, image and thumbnail
 * sizes, watermark text, the two transparencies, watermark picture path and position. Add and
 * Update share one parameter set built by ValueParas, so both statements must use exactly the
 * parameter names that method creates. GetModel reads the row with the lowest Id back into a
 * model, or returns null.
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
	/// 数据访问类:ThumbnailsSetting(缩略图及水印设置)
	/// </summary>
	public class ThumbnailsSetting:IThumbnailsSetting
	{
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.ThumbnailsSetting model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_thumbnailssetting(");
			strSql.Append("Type,ImageWidth,ImageHeight,ThumbnailsWidth,ThumbnailsHeight,Characters,CharTransparent,ImgTransparent,WatermarkPicturePath,WatermarkPosition)");
			strSql.Append(" values (");
			strSql.Append("@Type,@ImageWidth,@ImageHeight,@ThumbnailsWidth,@ThumbnailsHeight,@Characters,@CharTransparent,@ImgTransparent,@WatermarkPicturePath,@WatermarkPosition)");
			strSql.Append(";select @@IDENTITY");
			// The cast works because ValueParas builds a SqlParameter array and returns it as
			// IDbDataParameter[] through array covariance. The @Id it includes is sent with the
			// insert, though the insert text does not refer to it.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

			object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
			// When GetSingle yields null, 1 is returned. Otherwise the @@IDENTITY value, a
			// decimal, is converted to int.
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
		public void Update(QuameLor.Model.SystemInfo.ThumbnailsSetting model)
		{
			// Every column is overwritten from the model. The row is chosen by model.Id through
			// the @Id parameter that ValueParas supplies.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_thumbnailssetting set ");
			strSql.Append("Type=@Type,");
			strSql.Append("ImageWidth=@ImageWidth,");
			strSql.Append("ImageHeight=@ImageHeight,");
			strSql.Append("ThumbnailsWidth=@ThumbnailsWidth,");
			strSql.Append("ThumbnailsHeight=@ThumbnailsHeight,");
			strSql.Append("Characters=@Characters,");
			strSql.Append("CharTransparent=@CharTransparent,");
			strSql.Append("ImgTransparent=@ImgTransparent,");
			strSql.Append("WatermarkPicturePath=@WatermarkPicturePath,");
			strSql.Append("WatermarkPosition=@WatermarkPosition");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体（第一行，没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.ThumbnailsSetting GetModel()
		{
			StringBuilder strSql=new StringBuilder();
			// Ordering by Id makes top 1 the row with the lowest Id. For example, rows with Id 4
			// and 9 give the row with Id 4.
			strSql.Append("select  top 1 Id,Type,ImageWidth,ImageHeight,ThumbnailsWidth,ThumbnailsHeight,Characters,CharTransparent,ImgTransparent,WatermarkPicturePath,WatermarkPosition from mx_thumbnailssetting order by Id ");
			DataSet ds=SQLServerHelper.Query(strSql.ToString());
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count > 0)
			{
				DataRow row=ds.Tables[0].Rows[0];
				QuameLor.Model.SystemInfo.ThumbnailsSetting model=new QuameLor.Model.SystemInfo.ThumbnailsSetting();
				// Id is parsed without an empty check, so the Id column must hold a value. The
				// size and transparency fields other than CharTransparent stay strings, with NULL
				// becoming an empty string.
				model.Id=int.Parse(row["Id"].ToString());
				model.Type=row["Type"].ToString();
				model.ImageWidth=row["ImageWidth"].ToString();
				model.ImageHeight=row["ImageHeight"].ToString();
				model.ThumbnailsWidth=row["ThumbnailsWidth"].ToString();
				model.ThumbnailsHeight=row["ThumbnailsHeight"].ToString();
				model.Characters=row["Characters"].ToString();
				// CharTransparent is the only int besides Id, so it alone needs the empty check to
				// keep a NULL from reaching int.Parse.
				if(row["CharTransparent"].ToString()!="")
				{
					model.CharTransparent=int.Parse(row["CharTransparent"].ToString());
				}
				model.ImgTransparent=row["ImgTransparent"].ToString();
				model.WatermarkPicturePath=row["WatermarkPicturePath"].ToString();
				model.WatermarkPosition=row["WatermarkPosition"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod

		#region 参数
		/// <summary>
		/// 实体的值赋给参数
		/// </summary>
		private IDbDataParameter[] ValueParas(QuameLor.Model.SystemInfo.ThumbnailsSetting model)
		{
			// These names and SQL types are shared by Add and Update, so renaming a parameter
			// means changing both statement texts. Each index must match its assignment below; for
			// example, parameters[7] is @CharTransparent and receives CharTransparent.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.VarChar,50),
					new SqlParameter("@ImageWidth", SqlDbType.VarChar,50),
					new SqlParameter("@ImageHeight", SqlDbType.VarChar,50),
					new SqlParameter("@ThumbnailsWidth", SqlDbType.VarChar,50),
					new SqlParameter("@ThumbnailsHeight", SqlDbType.VarChar,50),
					new SqlParameter("@Characters", SqlDbType.NVarChar,200),
					new SqlParameter("@CharTransparent", SqlDbType.Int,4),
					new SqlParameter("@ImgTransparent", SqlDbType.VarChar,50),
					new SqlParameter("@WatermarkPicturePath", SqlDbType.VarChar,200),
					new SqlParameter("@WatermarkPosition", SqlDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Type;
			parameters[2].Value = model.ImageWidth;
			parameters[3].Value = model.ImageHeight;
			parameters[4].Value = model.ThumbnailsWidth;
			parameters[5].Value = model.ThumbnailsHeight;
			parameters[6].Value = model.Characters;
			parameters[7].Value = model.CharTransparent;
			parameters[8].Value = model.ImgTransparent;
			parameters[9].Value = model.WatermarkPicturePath;
			parameters[10].Value = model.WatermarkPosition;

			return parameters;
		}
		#endregion
	}
}
