/*
 * Reads and writes the site-wide settings kept in the sa_websetting table on SQL Server, sending
 * parameterized SQL through SQLServerHelper. The class holds no state of its own. Add and Update
 * take every value from static properties of Model.ShopAalliance.SystemInfo.WebSetting, and
 * GetModel writes the row it reads back into those same static properties. One settings record is
 * therefore shared across the process, and Update only targets the intended row once GetModel or
 * other code has set the static Id. Exists, Delete and GetList work on the table directly and
 * never touch the static settings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.ShopAalliance.SystemInfo;
namespace QuameLor.SQLServerDAL.ShopAalliance.SystemInfo
{
	/// <summary>
	/// 数据访问类:WebSetting
	/// </summary>
	public class WebSetting:IWebSetting
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Id)
		{
			// Counts the rows that have the given key, and SQLServerHelper.Exists turns that
			// scalar into the boolean result.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sa_websetting");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			return SQLServerHelper.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public  int Add()
		{
			// Builds one INSERT covering every column except Id, followed by a SELECT of
			// @@IDENTITY, so one round trip both stores the row and reports the key generated for
			// it.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into sa_websetting(");
			// The column list and the VALUES list are paired by position (22 entries each), so
			// adding or moving a column means changing both lists in the same place.
			strSql.Append("WebName,WebUrl,WebSitePath,WebShopUrl,WebBbsUrl,WebLogo,WebImgHttp,WebImgUrl,WebTel,WebFax,WebEmail,WebSalesTel,WebState,WebSateInfo,MonthsBegTime,MonthsEndTime,EarningsTime,EarningsPercentage,Rate,AccessMode,MeteKey,MeteDescription)");
			strSql.Append(" values (");
			strSql.Append("@WebName,@WebUrl,@WebSitePath,@WebShopUrl,@WebBbsUrl,@WebLogo,@WebImgHttp,@WebImgUrl,@WebTel,@WebFax,@WebEmail,@WebSalesTel,@WebState,@WebSateInfo,@MonthsBegTime,@MonthsEndTime,@EarningsTime,@EarningsPercentage,@Rate,@AccessMode,@MeteKey,@MeteDescription)");
			strSql.Append(";select @@IDENTITY");
			// Values are bound by array index below, so this order must match the assignments:
			// index 0 is @WebName and index 21 is @MeteDescription. For VarChar parameters with a
			// Size, SqlClient sends at most that many characters, so a 40-character WebEmail
			// reaches the server as its first 30.
			SqlParameter[] parameters = {
					new SqlParameter("@WebName", SqlDbType.VarChar,100),
					new SqlParameter("@WebUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebSitePath", SqlDbType.VarChar,100),
					new SqlParameter("@WebShopUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebBbsUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebLogo", SqlDbType.VarChar,100),
					new SqlParameter("@WebImgHttp", SqlDbType.VarChar,100),
					new SqlParameter("@WebImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebTel", SqlDbType.VarChar,20),
					new SqlParameter("@WebFax", SqlDbType.VarChar,20),
					new SqlParameter("@WebEmail", SqlDbType.VarChar,30),
					new SqlParameter("@WebSalesTel", SqlDbType.VarChar,20),
					new SqlParameter("@WebState", SqlDbType.Int,4),
					new SqlParameter("@WebSateInfo", SqlDbType.VarChar,500),
					new SqlParameter("@MonthsBegTime", SqlDbType.Int,4),
					new SqlParameter("@MonthsEndTime", SqlDbType.Int,4),
					new SqlParameter("@EarningsTime", SqlDbType.Int,4),
					new SqlParameter("@EarningsPercentage", SqlDbType.Int,4),
					new SqlParameter("@Rate", SqlDbType.Int,4),
					new SqlParameter("@AccessMode", SqlDbType.Int,4),
					new SqlParameter("@MeteKey", SqlDbType.VarChar,500),
					new SqlParameter("@MeteDescription", SqlDbType.VarChar,5000)};
			// Every value is read from the static settings model, and the method takes no
			// arguments, so whatever was last loaded or assigned there is what gets inserted.
			parameters[0].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebName;
			parameters[1].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebUrl;
			parameters[2].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebSitePath;
			parameters[3].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebShopUrl;
			parameters[4].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebBbsUrl;
			parameters[5].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebLogo;
			parameters[6].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebImgHttp;
			parameters[7].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebImgUrl;
			parameters[8].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebTel;
			parameters[9].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebFax;
			parameters[10].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebEmail;
			parameters[11].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebSalesTel;
			parameters[12].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebState;
			parameters[13].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebSateInfo;
			parameters[14].Value = Model.ShopAalliance.SystemInfo.WebSetting.MonthsBegTime;
			parameters[15].Value = Model.ShopAalliance.SystemInfo.WebSetting.MonthsEndTime;
			parameters[16].Value = Model.ShopAalliance.SystemInfo.WebSetting.EarningsTime;
			parameters[17].Value = Model.ShopAalliance.SystemInfo.WebSetting.EarningsPercentage;
			parameters[18].Value = Model.ShopAalliance.SystemInfo.WebSetting.Rate;
			parameters[19].Value = Model.ShopAalliance.SystemInfo.WebSetting.AccessMode;
			parameters[20].Value = Model.ShopAalliance.SystemInfo.WebSetting.MeteKey;
			parameters[21].Value = Model.ShopAalliance.SystemInfo.WebSetting.MeteDescription;

			object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
			// When the batch yields a null result the method reports 1 instead of failing.
			// Otherwise the identity, which SQL Server returns as a numeric value, is converted to
			// int, so 7 stored as decimal 7 becomes int 7.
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
		public int Update()
		{
			// Overwrites every settings column of the row whose Id equals the static model's Id.
			// An Id that matches no row makes the statement change nothing.
			StringBuilder strSql = new StringBuilder();
            strSql.Append("update sa_websetting set ");
			strSql.Append("WebName=@WebName,");
			strSql.Append("WebUrl=@WebUrl,");
			strSql.Append("WebSitePath=@WebSitePath,");
			strSql.Append("WebShopUrl=@WebShopUrl,");
			strSql.Append("WebBbsUrl=@WebBbsUrl,");
			strSql.Append("WebLogo=@WebLogo,");
			strSql.Append("WebImgHttp=@WebImgHttp,");
			strSql.Append("WebImgUrl=@WebImgUrl,");
			strSql.Append("WebTel=@WebTel,");
			strSql.Append("WebFax=@WebFax,");
			strSql.Append("WebEmail=@WebEmail,");
			strSql.Append("WebSalesTel=@WebSalesTel,");
			strSql.Append("WebState=@WebState,");
			strSql.Append("WebSateInfo=@WebSateInfo,");
			strSql.Append("MonthsBegTime=@MonthsBegTime,");
			strSql.Append("MonthsEndTime=@MonthsEndTime,");
			strSql.Append("EarningsTime=@EarningsTime,");
			strSql.Append("EarningsPercentage=@EarningsPercentage,");
			strSql.Append("Rate=@Rate,");
			strSql.Append("AccessMode=@AccessMode,");
			strSql.Append("MeteKey=@MeteKey,");
			// The last SET item has no trailing comma because the WHERE clause follows directly.
			strSql.Append("MeteDescription=@MeteDescription");
			strSql.Append(" where Id=@Id ");
			// Unlike in Add, @Id sits at index 0 here, so each setting's index is one higher than
			// in Add. Any change to one list needs the same change in the matching assignment
			// list.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@WebName", SqlDbType.VarChar,100),
					new SqlParameter("@WebUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebSitePath", SqlDbType.VarChar,100),
					new SqlParameter("@WebShopUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebBbsUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebLogo", SqlDbType.VarChar,100),
					new SqlParameter("@WebImgHttp", SqlDbType.VarChar,100),
					new SqlParameter("@WebImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@WebTel", SqlDbType.VarChar,20),
					new SqlParameter("@WebFax", SqlDbType.VarChar,20),
					new SqlParameter("@WebEmail", SqlDbType.VarChar,30),
					new SqlParameter("@WebSalesTel", SqlDbType.VarChar,20),
					new SqlParameter("@WebState", SqlDbType.Int,4),
					new SqlParameter("@WebSateInfo", SqlDbType.VarChar,500),
					new SqlParameter("@MonthsBegTime", SqlDbType.Int,4),
					new SqlParameter("@MonthsEndTime", SqlDbType.Int,4),
					new SqlParameter("@EarningsTime", SqlDbType.Int,4),
					new SqlParameter("@EarningsPercentage", SqlDbType.Int,4),
					new SqlParameter("@Rate", SqlDbType.Int,4),
					new SqlParameter("@AccessMode", SqlDbType.Int,4),
					new SqlParameter("@MeteKey", SqlDbType.VarChar,500),
					new SqlParameter("@MeteDescription", SqlDbType.VarChar,5000)};
			// The WHERE clause uses whatever Id the static model currently holds, which is
			// normally the one GetModel loaded.
			parameters[0].Value = Model.ShopAalliance.SystemInfo.WebSetting.Id;
			parameters[1].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebName;
			parameters[2].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebUrl;
			parameters[3].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebSitePath;
			parameters[4].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebShopUrl;
			parameters[5].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebBbsUrl;
			parameters[6].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebLogo;
			parameters[7].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebImgHttp;
			parameters[8].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebImgUrl;
			parameters[9].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebTel;
			parameters[10].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebFax;
			parameters[11].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebEmail;
			parameters[12].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebSalesTel;
			parameters[13].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebState;
			parameters[14].Value = Model.ShopAalliance.SystemInfo.WebSetting.WebSateInfo;
			parameters[15].Value = Model.ShopAalliance.SystemInfo.WebSetting.MonthsBegTime;
			parameters[16].Value = Model.ShopAalliance.SystemInfo.WebSetting.MonthsEndTime;
			parameters[17].Value = Model.ShopAalliance.SystemInfo.WebSetting.EarningsTime;
			parameters[18].Value = Model.ShopAalliance.SystemInfo.WebSetting.EarningsPercentage;
			parameters[19].Value = Model.ShopAalliance.SystemInfo.WebSetting.Rate;
			parameters[20].Value = Model.ShopAalliance.SystemInfo.WebSetting.AccessMode;
			parameters[21].Value = Model.ShopAalliance.SystemInfo.WebSetting.MeteKey;
			parameters[22].Value = Model.ShopAalliance.SystemInfo.WebSetting.MeteDescription;

			// The result of SQLServerHelper.ExecuteSql is passed to the caller unchanged.
			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int Id)
		{
			
			// Deletes by key only. Values already loaded into the static settings model stay as
			// they were, even if they came from the deleted row.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete sa_websetting ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public void GetModel()
		{
			
			// Loads one settings row into the static model instead of returning it, so callers
			// read the results from Model.ShopAalliance.SystemInfo.WebSetting afterwards.
			StringBuilder strSql=new StringBuilder();
			// TOP 1 has no ORDER BY, so when the table holds more than one row the query does not
			// determine which of them is read.
			strSql.Append("select top 1 Id,WebName,WebUrl,WebSitePath,WebShopUrl,WebBbsUrl,WebLogo,WebImgHttp,WebImgUrl,WebTel,WebFax,WebEmail,WebSalesTel,WebState,WebSateInfo,MonthsBegTime,MonthsEndTime,EarningsTime,EarningsPercentage,Rate,AccessMode,MeteKey,MeteDescription from sa_websetting ");
			Model.ShopAalliance.SystemInfo.WebSetting model = new Model.ShopAalliance.SystemInfo.WebSetting();
			DataSet ds = SQLServerHelper.Query(strSql.ToString());

			// With an empty table nothing is assigned, and the static model keeps its earlier
			// values.
			if (ds.Tables[0].Rows.Count > 0)
			{
				// A NULL column comes back as DBNull, whose ToString() is the empty string.
				// Numeric columns are therefore parsed only when a value is present, and a NULL
				// leaves the previous static value in place.
				if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				// String columns are assigned without that check, so a NULL WebName becomes an
				// empty string instead of keeping its old value.
				Model.ShopAalliance.SystemInfo.WebSetting.WebName = ds.Tables[0].Rows[0]["WebName"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebUrl = ds.Tables[0].Rows[0]["WebUrl"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebSitePath = ds.Tables[0].Rows[0]["WebSitePath"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebShopUrl = ds.Tables[0].Rows[0]["WebShopUrl"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebBbsUrl = ds.Tables[0].Rows[0]["WebBbsUrl"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebLogo = ds.Tables[0].Rows[0]["WebLogo"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebImgHttp = ds.Tables[0].Rows[0]["WebImgHttp"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebImgUrl = ds.Tables[0].Rows[0]["WebImgUrl"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebTel = ds.Tables[0].Rows[0]["WebTel"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebFax = ds.Tables[0].Rows[0]["WebFax"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebEmail = ds.Tables[0].Rows[0]["WebEmail"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.WebSalesTel = ds.Tables[0].Rows[0]["WebSalesTel"].ToString();
				// Uses the same NULL guard as Id: a row with WebState 3 sets 3, while a NULL
				// WebState keeps whatever value was there before.
				if (ds.Tables[0].Rows[0]["WebState"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.WebState = int.Parse(ds.Tables[0].Rows[0]["WebState"].ToString());
				}
				Model.ShopAalliance.SystemInfo.WebSetting.WebSateInfo = ds.Tables[0].Rows[0]["WebSateInfo"].ToString();
				// The remaining integer settings follow the same pattern. A non-numeric text in
				// any of them would make int.Parse throw partway through, leaving the fields
				// assigned before it already updated.
				if (ds.Tables[0].Rows[0]["MonthsBegTime"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.MonthsBegTime = int.Parse(ds.Tables[0].Rows[0]["MonthsBegTime"].ToString());
				}
				if (ds.Tables[0].Rows[0]["MonthsEndTime"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.MonthsEndTime = int.Parse(ds.Tables[0].Rows[0]["MonthsEndTime"].ToString());
				}
				if (ds.Tables[0].Rows[0]["EarningsTime"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.EarningsTime = int.Parse(ds.Tables[0].Rows[0]["EarningsTime"].ToString());
				}
				if (ds.Tables[0].Rows[0]["EarningsPercentage"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.EarningsPercentage = int.Parse(ds.Tables[0].Rows[0]["EarningsPercentage"].ToString());
				}
				if (ds.Tables[0].Rows[0]["Rate"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.Rate = int.Parse(ds.Tables[0].Rows[0]["Rate"].ToString());
				}
				if (ds.Tables[0].Rows[0]["AccessMode"].ToString() != "")
				{
					Model.ShopAalliance.SystemInfo.WebSetting.AccessMode = int.Parse(ds.Tables[0].Rows[0]["AccessMode"].ToString());
				}
				// The meta fields are plain strings and are copied as they are, with NULL again
				// becoming empty.
				Model.ShopAalliance.SystemInfo.WebSetting.MeteKey = ds.Tables[0].Rows[0]["MeteKey"].ToString();
				Model.ShopAalliance.SystemInfo.WebSetting.MeteDescription = ds.Tables[0].Rows[0]["MeteDescription"].ToString();
				// This value is derived, not read from a column. The two strings are joined with
				// no separator, so WebUrl "abc/" and WebSitePath "shop/" give "abc/shop/", and a
				// WebUrl without a trailing slash runs straight into the path. It is recomputed
				// only here, so later changes to WebUrl do not update it.
				Model.ShopAalliance.SystemInfo.WebSetting.WebUrlSitePath = Model.ShopAalliance.SystemInfo.WebSetting.WebUrl + Model.ShopAalliance.SystemInfo.WebSetting.WebSitePath;
			}
		}

		/// <summary>
        /// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns all matching rows as a DataSet. Unlike GetModel, it leaves the static
			// settings model untouched.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select Id,WebName,WebUrl,WebSitePath,WebShopUrl,WebBbsUrl,WebLogo,WebImgHttp,WebImgUrl,WebTel,WebFax,WebEmail,WebSalesTel,WebState,WebSateInfo,MonthsBegTime,MonthsEndTime,EarningsTime,EarningsPercentage,Rate,AccessMode,MeteKey,MeteDescription ");
            strSql.Append(" from sa_websetting ");
			// strWhere is appended verbatim after " where ", so it must be a complete condition
			// such as "WebState=1". A blank or whitespace-only value lists every row, and a null
			// value throws NullReferenceException at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The query has no ORDER BY, so the row order in the returned table is whatever the
			// server produces.
			return SQLServerHelper.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
