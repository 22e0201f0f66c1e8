/*
 * Keeps the site-wide settings row of mx_websetting: names, phone numbers, record text, email,
 * domain and paths, meta texts, the site and BBS close flags with their messages, PublicMethod and
 * the user agreement text. AddOrUpdate chooses an update or an insert from the model's Id and
 * sends one shared parameter set either way. Amend overwrites a single named column of one row.
 * GetModel reads the row with the lowest Id, or returns null, and so supplies the Id a later
 * AddOrUpdate needs in order to update rather than insert.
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
	/// 数据访问类:WebSetting(网站设置)
	/// </summary>
	public class WebSetting:IWebSetting
	{
		/// <summary>
		/// Table name used only by Amend's update text. The other statements name the same table
		/// directly.
		/// </summary>
		string DataTable = "mx_websetting";

		#region  BasicMethod
		/// <summary>
		/// 添加或修改更新（Id 大于 0 时修改该行，否则添加一行）
		/// </summary>
		public void AddOrUpdate(QuameLor.Model.SystemInfo.WebSetting model)
		{
			StringBuilder strSql=new StringBuilder();
			// Any Id above 0 selects the update; for example, Id 3 rewrites the row with Id 3. An
			// Id of 0 or below inserts a new row, and the new Id is not returned, so a caller
			// learns it only through GetModel.
			if (model.Id > 0)
			{
				strSql.Append("update mx_websetting set ");
				strSql.Append("WebSiteName=@WebSiteName,");
				strSql.Append("WebSiteTitle=@WebSiteTitle,");
				strSql.Append("Tel=@Tel,");
				strSql.Append("ShopTel=@ShopTel,");
				strSql.Append("ServiceTel=@ServiceTel,");
				strSql.Append("WebRecord=@WebRecord,");
				strSql.Append("Fax=@Fax,");
				strSql.Append("Email=@Email,");
				strSql.Append("WebSiteDomain=@WebSiteDomain,");
				strSql.Append("WebSitePath=@WebSitePath,");
				strSql.Append("TmplatePath=@TmplatePath,");
				strSql.Append("LogoPath=@LogoPath,");
				strSql.Append("BannerPath=@BannerPath,");
				strSql.Append("MeteKey=@MeteKey,");
				strSql.Append("MeteInfo=@MeteInfo,");
				strSql.Append("CloseWebSite=@CloseWebSite,");
				strSql.Append("CloseWebSiteInfo=@CloseWebSiteInfo,");
				strSql.Append("BbsPath=@BbsPath,");
				strSql.Append("CloseBBS=@CloseBBS,");
				strSql.Append("CloseBBSInfo=@CloseBBSInfo,");
				strSql.Append("PublicMethod=@PublicMethod,");
				strSql.Append("UsersAgreement=@UsersAgreement");
				strSql.Append(" where Id=@Id ");
			}
			else
			{
				// The insert lists no Id column. @Id is still sent below, but the insert text does
				// not use it.
				strSql.Append("insert into mx_websetting(");
				strSql.Append("WebSiteName,WebSiteTitle,Tel,ShopTel,ServiceTel,WebRecord,Fax,Email,WebSiteDomain,WebSitePath,TmplatePath,LogoPath,BannerPath,MeteKey,MeteInfo,CloseWebSite,CloseWebSiteInfo,BbsPath,CloseBBS,CloseBBSInfo,PublicMethod,UsersAgreement)");
				strSql.Append(" values (");
				strSql.Append("@WebSiteName,@WebSiteTitle,@Tel,@ShopTel,@ServiceTel,@WebRecord,@Fax,@Email,@WebSiteDomain,@WebSitePath,@TmplatePath,@LogoPath,@BannerPath,@MeteKey,@MeteInfo,@CloseWebSite,@CloseWebSiteInfo,@BbsPath,@CloseBBS,@CloseBBSInfo,@PublicMethod,@UsersAgreement)");
			}
			// One array serves both statements, so a column added later needs its parameter name
			// in both the update and the insert text. Indices must match the assignments below;
			// for example, parameters[16] is @CloseWebSite. @UsersAgreement is NText with no size,
			// so the agreement text is not cut to a length here.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@WebSiteName", SqlDbType.NVarChar,100),
					new SqlParameter("@WebSiteTitle", SqlDbType.NVarChar,200),
					new SqlParameter("@Tel", SqlDbType.VarChar,50),
					new SqlParameter("@ShopTel", SqlDbType.VarChar,50),
					new SqlParameter("@ServiceTel", SqlDbType.VarChar,50),
					new SqlParameter("@WebRecord", SqlDbType.NVarChar,100),
					new SqlParameter("@Fax", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,100),
					new SqlParameter("@WebSiteDomain", SqlDbType.VarChar,200),
					new SqlParameter("@WebSitePath", SqlDbType.VarChar,200),
					new SqlParameter("@TmplatePath", SqlDbType.VarChar,200),
					new SqlParameter("@LogoPath", SqlDbType.VarChar,200),
					new SqlParameter("@BannerPath", SqlDbType.VarChar,200),
					new SqlParameter("@MeteKey", SqlDbType.NVarChar,500),
					new SqlParameter("@MeteInfo", SqlDbType.NVarChar,1000),
					new SqlParameter("@CloseWebSite", SqlDbType.Int,4),
					new SqlParameter("@CloseWebSiteInfo", SqlDbType.NVarChar,500),
					new SqlParameter("@BbsPath", SqlDbType.VarChar,200),
					new SqlParameter("@CloseBBS", SqlDbType.Int,4),
					new SqlParameter("@CloseBBSInfo", SqlDbType.NVarChar,500),
					new SqlParameter("@PublicMethod", SqlDbType.Int,4),
					new SqlParameter("@UsersAgreement", SqlDbType.NText)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.WebSiteName;
			parameters[2].Value = model.WebSiteTitle;
			parameters[3].Value = model.Tel;
			parameters[4].Value = model.ShopTel;
			parameters[5].Value = model.ServiceTel;
			parameters[6].Value = model.WebRecord;
			parameters[7].Value = model.Fax;
			parameters[8].Value = model.Email;
			parameters[9].Value = model.WebSiteDomain;
			parameters[10].Value = model.WebSitePath;
			parameters[11].Value = model.TmplatePath;
			parameters[12].Value = model.LogoPath;
			parameters[13].Value = model.BannerPath;
			parameters[14].Value = model.MeteKey;
			parameters[15].Value = model.MeteInfo;
			parameters[16].Value = model.CloseWebSite;
			parameters[17].Value = model.CloseWebSiteInfo;
			parameters[18].Value = model.BbsPath;
			parameters[19].Value = model.CloseBBS;
			parameters[20].Value = model.CloseBBSInfo;
			parameters[21].Value = model.PublicMethod;
			parameters[22].Value = model.UsersAgreement;

			// ExecuteSql's result is discarded, so an update whose Id matches no row goes
			// unreported.
			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 修改实体中的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			// Changes one setting without sending the whole model. The column name goes into the
			// SQL text, so it must name a real column of mx_websetting; for example, Amend(1,
			// "CloseWebSite", 1).
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [" + DataTable + "] set ");
			// 列名不能作参数，加方括号并把 "]" 写成 "]]"
			strSql.Append("[" + (columnName ?? "").Replace("]", "]]") + "]=@Value");
			// @Value takes its SQL type from the runtime type of value, so an int argument is sent
			// as Int and a string as NVarChar.
			strSql.Append(" where [Id]=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[1].Value = id;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体（第一行，没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.WebSetting GetModel()
		{
			StringBuilder strSql=new StringBuilder();
			// Ordering by Id makes top 1 the lowest-Id row. That is the same row AddOrUpdate
			// targets when the caller passes this model back.
			strSql.Append("select  top 1 Id,WebSiteName,WebSiteTitle,Tel,ShopTel,ServiceTel,WebRecord,Fax,Email,WebSiteDomain,WebSitePath,TmplatePath,LogoPath,BannerPath,MeteKey,MeteInfo,CloseWebSite,CloseWebSiteInfo,BbsPath,CloseBBS,CloseBBSInfo,PublicMethod,UsersAgreement from mx_websetting order by Id ");
			DataSet ds=SQLServerHelper.Query(strSql.ToString());
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count > 0)
			{
				DataRow row=ds.Tables[0].Rows[0];
				QuameLor.Model.SystemInfo.WebSetting model=new QuameLor.Model.SystemInfo.WebSetting();
				// Id is parsed without an empty check, so it must not be NULL. The three int flags
				// below are parsed only when non-empty; otherwise they keep the model's defaults.
				model.Id=int.Parse(row["Id"].ToString());
				model.WebSiteName=row["WebSiteName"].ToString();
				model.WebSiteTitle=row["WebSiteTitle"].ToString();
				model.Tel=row["Tel"].ToString();
				model.ShopTel=row["ShopTel"].ToString();
				model.ServiceTel=row["ServiceTel"].ToString();
				model.WebRecord=row["WebRecord"].ToString();
				model.Fax=row["Fax"].ToString();
				model.Email=row["Email"].ToString();
				model.WebSiteDomain=row["WebSiteDomain"].ToString();
				model.WebSitePath=row["WebSitePath"].ToString();
				model.TmplatePath=row["TmplatePath"].ToString();
				model.LogoPath=row["LogoPath"].ToString();
				model.BannerPath=row["BannerPath"].ToString();
				model.MeteKey=row["MeteKey"].ToString();
				model.MeteInfo=row["MeteInfo"].ToString();
				if(row["CloseWebSite"].ToString()!="")
				{
					model.CloseWebSite=int.Parse(row["CloseWebSite"].ToString());
				}
				model.CloseWebSiteInfo=row["CloseWebSiteInfo"].ToString();
				model.BbsPath=row["BbsPath"].ToString();
				if(row["CloseBBS"].ToString()!="")
				{
					model.CloseBBS=int.Parse(row["CloseBBS"].ToString());
				}
				model.CloseBBSInfo=row["CloseBBSInfo"].ToString();
				if(row["PublicMethod"].ToString()!="")
				{
					model.PublicMethod=int.Parse(row["PublicMethod"].ToString());
				}
				// UsersAgreement is copied whole from the NText column as a string, and a NULL
				// becomes an empty string.
				model.UsersAgreement=row["UsersAgreement"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
