/*
 * Inserts one member fund income and expense record into mx_userinandexp and returns its new
 * identity. The INSERT and SELECT @@IDENTITY go to SQLServerHelper.GetSingle as one command, whose
 * scalar result is the generated key.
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
	/// 数据访问类:UserinAndExp(会员资金收支记录)
	/// </summary>
	public class UserinAndExp:IUserinAndExp
	{
		#region IUserinAndExp 成员

		/// <summary>
		/// 增加一条数据，返回编号
		/// </summary>
		public int Add(QuameLor.Model.Member.UserinAndExp model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_userinandexp(");
			strSql.Append("UID,UserId,AdsumMoney,AdsumMoneyDate,PresentCoupons,RemitBank,RemitMode,FormMode,InComeandExpState,State,BosomNote,Remark,NoteName,NoteDate)");
			strSql.Append(" values (");
			strSql.Append("@UID,@UserId,@AdsumMoney,@AdsumMoneyDate,@PresentCoupons,@RemitBank,@RemitMode,@FormMode,@InComeandExpState,@State,@BosomNote,@Remark,@NoteName,@NoteDate)");
			strSql.Append(";select @@IDENTITY");
			// Fourteen parameters in column-list order, which the index-based assignments below
			// depend on. A new column needs an entry in the column list, the values list, this
			// array and the assignments.
			SqlParameter[] parameters = {
					new SqlParameter("@UID", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@AdsumMoney", SqlDbType.Decimal),
					new SqlParameter("@AdsumMoneyDate", SqlDbType.DateTime),
					new SqlParameter("@PresentCoupons", SqlDbType.Decimal),
					new SqlParameter("@RemitBank", SqlDbType.NVarChar,100),
					new SqlParameter("@RemitMode", SqlDbType.Int,4),
					new SqlParameter("@FormMode", SqlDbType.NVarChar,100),
					new SqlParameter("@InComeandExpState", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@BosomNote", SqlDbType.NVarChar,200),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@NoteName", SqlDbType.NVarChar,50),
					new SqlParameter("@NoteDate", SqlDbType.DateTime)};
			parameters[0].Value = model.UID;
			// Text fields use ?? string.Empty, so null model strings are written as empty text.
			// Numeric and date fields, including both AdsumMoneyDate and NoteDate, are passed
			// straight from the model.
			parameters[1].Value = model.UserId ?? string.Empty;
			parameters[2].Value = model.AdsumMoney;
			parameters[3].Value = model.AdsumMoneyDate;
			parameters[4].Value = model.PresentCoupons;
			parameters[5].Value = model.RemitBank ?? string.Empty;
			parameters[6].Value = model.RemitMode;
			parameters[7].Value = model.FormMode ?? string.Empty;
			parameters[8].Value = model.InComeandExpState;
			parameters[9].Value = model.State;
			parameters[10].Value = model.BosomNote ?? string.Empty;
			parameters[11].Value = model.Remark ?? string.Empty;
			parameters[12].Value = model.NoteName ?? string.Empty;
			parameters[13].Value = model.NoteDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// When GetSingle returns null the method reports 0; otherwise the returned key is
			// converted to int.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
