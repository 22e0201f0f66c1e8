/*
 * Stores the shop-wide settings row of mx_ShopSetting: visitor purchase, coupon, thumbnail and
 * watermark flags, number and order limits, order text, contact details, two deposit flags and
 * four picture path columns. Add inserts a row and returns its new identity. Update rewrites every
 * column of the row matching the model's ShopId. GetModel reads the first row back into a model,
 * or returns null. All three statements name the same sixteen setting columns, so a column added
 * to one must also be added to the other two and to the model mapping.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
using QuameLor.Model.SystemInfo;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:ShopSetting
	/// </summary>
	public class ShopSetting:IShopSetting
	{		
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.ShopSetting model)
		{
			// Parameters bind by name, so the array order only has to agree with the Value
			// assignments below. For example, parameters[10] is @allowgroupbuydeposit and receives
			// AllowGroupbuyDeposit.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_ShopSetting(");
			strSql.Append("AllowVisitorBuy,Coupon,Thumbnails,WaterMark,NumberLimit,OrdersReceive,OrdersText,Tel,Adress,Zip,allowgroupbuydeposit,allowauctiondeposit,listpicpath,midpicpath,colorpicpath,oripicpath)");
			strSql.Append(" values (");
			strSql.Append("@AllowVisitorBuy,@Coupon,@Thumbnails,@WaterMark,@NumberLimit,@OrdersReceive,@OrdersText,@Tel,@Adress,@Zip,@allowgroupbuydeposit,@allowauctiondeposit,@listpicpath,@midpicpath,@colorpicpath,@oripicpath)");
			// Appending select @@IDENTITY makes the batch return the identity value that the
			// insert generated in this session, and GetSingle's result carries that value back.
			strSql.Append(";select @@IDENTITY");
			// The six TinyInt parameters take int model properties, so each of those values must
			// lie between 0 and 255 for SQL Server to accept it.
			SqlParameter[] parameters = {
					new SqlParameter("@AllowVisitorBuy", SqlDbType.TinyInt,1),
					new SqlParameter("@Coupon", SqlDbType.TinyInt,1),
					new SqlParameter("@Thumbnails", SqlDbType.TinyInt,1),
					new SqlParameter("@WaterMark", SqlDbType.TinyInt,1),
					new SqlParameter("@NumberLimit", SqlDbType.Int,4),
					new SqlParameter("@OrdersReceive", SqlDbType.Int,4),
					new SqlParameter("@OrdersText", SqlDbType.VarChar,50),
					new SqlParameter("@Tel", SqlDbType.VarChar,50),
					new SqlParameter("@Adress", SqlDbType.VarChar,500),
					new SqlParameter("@Zip", SqlDbType.VarChar,50),
					new SqlParameter("@allowgroupbuydeposit", SqlDbType.TinyInt,1),
					new SqlParameter("@allowauctiondeposit", SqlDbType.TinyInt,1),                    new SqlParameter("@listpicpath", SqlDbType.VarChar,200),
                    new SqlParameter("@midpicpath", SqlDbType.VarChar,200),
                    new SqlParameter("@colorpicpath", SqlDbType.VarChar,200),
                    new SqlParameter("@oripicpath", SqlDbType.VarChar,200)};
			parameters[0].Value = model.AllowVisitorBuy;
			parameters[1].Value = model.Coupon;
			parameters[2].Value = model.Thumbnails;
			parameters[3].Value = model.WaterMark;
			parameters[4].Value = model.NumberLimit;
			parameters[5].Value = model.OrdersReceive;
			parameters[6].Value = model.OrdersText;
			parameters[7].Value = model.Tel;
			parameters[8].Value = model.Adress;
			parameters[9].Value = model.Zip;
			parameters[10].Value = model.AllowGroupbuyDeposit;
			parameters[11].Value = model.AllowAuctionDeposit;            parameters[12].Value = model.ListPicPath;
            parameters[13].Value = model.MidPicPath;
            parameters[14].Value = model.ColorPicPath;
            parameters[15].Value = model.OriPicPath;
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// When GetSingle yields null, 1 is returned. Otherwise the identity, which @@IDENTITY
			// returns as a decimal, is converted to int; for example, 7m becomes 7.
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
		public void Update(QuameLor.Model.SystemInfo.ShopSetting model)
		{
			// Every setting column is overwritten from the model, so properties the caller left
			// unset write their default values over the stored ones.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_shopsetting set ");
			strSql.Append("allowvisitorbuy=@allowvisitorbuy,");
			strSql.Append("coupon=@coupon,");
			strSql.Append("thumbnails=@thumbnails,");
			strSql.Append("watermark=@watermark,");
			strSql.Append("numberlimit=@numberlimit,");
			strSql.Append("ordersreceive=@ordersreceive,");
			strSql.Append("orderstext=@orderstext,");
			strSql.Append("tel=@tel,");
			strSql.Append("adress=@adress,");
			strSql.Append("zip=@zip,");
			strSql.Append("allowgroupbuydeposit=@allowgroupbuydeposit,");
			strSql.Append("allowauctiondeposit=@allowauctiondeposit,");
			strSql.Append("listpicpath=@listpicpath,");
			strSql.Append("midpicpath=@midpicpath,");
			strSql.Append("colorpicpath=@colorpicpath,");
			strSql.Append("oripicpath=@oripicpath");
			// Only the row whose shopid equals model.ShopId changes. ExecuteSql's result is
			// discarded, so a ShopId that matches no row goes unreported.
			strSql.Append(" where shopid=@shopid ");
			// Here @shopid comes first, so every index is one higher than in Add. For example,
			// @allowgroupbuydeposit is parameters[11] here, not parameters[10].
			SqlParameter[] parameters = {
					new SqlParameter("@shopid", SqlDbType.Int,4),
					new SqlParameter("@allowvisitorbuy", SqlDbType.TinyInt,1),
					new SqlParameter("@coupon", SqlDbType.TinyInt,1),
					new SqlParameter("@thumbnails", SqlDbType.TinyInt,1),
					new SqlParameter("@watermark", SqlDbType.TinyInt,1),
					new SqlParameter("@numberlimit", SqlDbType.Int,4),
					new SqlParameter("@ordersreceive", SqlDbType.Int,4),
					new SqlParameter("@orderstext", SqlDbType.VarChar,50),
					new SqlParameter("@tel", SqlDbType.VarChar,50),
					new SqlParameter("@adress", SqlDbType.VarChar,500),
					new SqlParameter("@zip", SqlDbType.VarChar,50),
					new SqlParameter("@allowgroupbuydeposit", SqlDbType.TinyInt,1),
					new SqlParameter("@allowauctiondeposit", SqlDbType.TinyInt,1),                    new SqlParameter("@listpicpath", SqlDbType.VarChar,200),
                    new SqlParameter("@midpicpath", SqlDbType.VarChar,200),
                    new SqlParameter("@colorpicpath", SqlDbType.VarChar,200),
                    new SqlParameter("@oripicpath", SqlDbType.VarChar,200)};
			parameters[0].Value = model.ShopId;
			parameters[1].Value = model.AllowVisitorBuy;
			parameters[2].Value = model.Coupon;
			parameters[3].Value = model.Thumbnails;
			parameters[4].Value = model.WaterMark;
			parameters[5].Value = model.NumberLimit;
			parameters[6].Value = model.OrdersReceive;
			parameters[7].Value = model.OrdersText;
			parameters[8].Value = model.Tel;
			parameters[9].Value = model.Adress;
			parameters[10].Value = model.Zip;
			parameters[11].Value = model.AllowGroupbuyDeposit;
			parameters[12].Value = model.AllowAuctionDeposit;            parameters[13].Value = model.ListPicPath;
            parameters[14].Value = model.MidPicPath;
            parameters[15].Value = model.ColorPicPath;
            parameters[16].Value = model.OriPicPath;
            SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.SystemInfo.ShopSetting GetModel()
		{
			StringBuilder strSql=new StringBuilder();
			// There is no order by, so top 1 takes whichever row the server returns first, and
			// that row is used as the shop's settings.
			strSql.Append("select  top 1 shopid,allowvisitorbuy,coupon,thumbnails,watermark,numberlimit,ordersreceive,orderstext,tel,adress,zip,allowgroupbuydeposit,allowauctiondeposit,listpicpath,midpicpath,colorpicpath,oripicpath from mx_shopsetting ");
			// The model is created before the query but returned only when a row exists. Otherwise
			// null is returned and this instance is dropped.
			QuameLor.Model.SystemInfo.ShopSetting model=new QuameLor.Model.SystemInfo.ShopSetting();
			DataSet ds=SQLServerHelper.Query(strSql.ToString());
			// DataRow falls back to a case-insensitive column lookup when there is no exact match,
			// so "ShopId" and "AllowVisitorBuy" find the lower-case selected columns.
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count > 0)
			{
				// ToString turns a NULL column into an empty string. So each numeric field is
				// parsed only when non-empty; otherwise it keeps the model's default, for example
				// 0.
				if(ds.Tables[0].Rows[0]["ShopId"].ToString()!="")
				{
					model.ShopId=int.Parse(ds.Tables[0].Rows[0]["ShopId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AllowVisitorBuy"].ToString()!="")
				{
					model.AllowVisitorBuy=int.Parse(ds.Tables[0].Rows[0]["AllowVisitorBuy"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Coupon"].ToString()!="")
				{
					model.Coupon=int.Parse(ds.Tables[0].Rows[0]["Coupon"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Thumbnails"].ToString()!="")
				{
					model.Thumbnails=int.Parse(ds.Tables[0].Rows[0]["Thumbnails"].ToString());
				}
				if(ds.Tables[0].Rows[0]["WaterMark"].ToString()!="")
				{
					model.WaterMark=int.Parse(ds.Tables[0].Rows[0]["WaterMark"].ToString());
				}
				if(ds.Tables[0].Rows[0]["NumberLimit"].ToString()!="")
				{
					model.NumberLimit=int.Parse(ds.Tables[0].Rows[0]["NumberLimit"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrdersReceive"].ToString()!="")
				{
					model.OrdersReceive=int.Parse(ds.Tables[0].Rows[0]["OrdersReceive"].ToString());
				}
				// String columns are copied as ToString gives them, so a NULL becomes an empty
				// string, not null.
				model.OrdersText=ds.Tables[0].Rows[0]["OrdersText"].ToString();
				model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				model.Adress=ds.Tables[0].Rows[0]["Adress"].ToString();
				model.Zip=ds.Tables[0].Rows[0]["Zip"].ToString();
				// The two deposit flags follow the same empty-check rule as the other numeric
				// fields.
				if(ds.Tables[0].Rows[0]["allowgroupbuydeposit"].ToString()!="")
				{
					model.AllowGroupbuyDeposit=int.Parse(ds.Tables[0].Rows[0]["allowgroupbuydeposit"].ToString());
				}
				if(ds.Tables[0].Rows[0]["allowauctiondeposit"].ToString()!="")
				{
					model.AllowAuctionDeposit=int.Parse(ds.Tables[0].Rows[0]["allowauctiondeposit"].ToString());
				}
				// The four picture paths come back as strings, with NULL giving an empty string.
				model.ListPicPath=ds.Tables[0].Rows[0]["listpicpath"].ToString();
				model.MidPicPath=ds.Tables[0].Rows[0]["midpicpath"].ToString();
				model.ColorPicPath=ds.Tables[0].Rows[0]["colorpicpath"].ToString();
				model.OriPicPath=ds.Tables[0].Rows[0]["oripicpath"].ToString();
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
