/*
 * Looks up a row in sa_memberaccount by its UPwd value and returns a model that carries only the
 * Rate column, or null when no row matches.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.ShopAalliance.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.ShopAalliance.Member
{
	/// <summary>
	/// 数据访问类:MemberAccount(联盟会员帐户)
	/// </summary>
	public class MemberAccount:IMemberAccount
	{
		#region IMemberAccount 成员

		/// <summary>
		/// 按推广代码（UPwd，即推广链接的 source）得到联盟会员（没有时为 null）
		/// </summary>
		public QuameLor.Model.ShopAalliance.Member.MemberAccount GetPwdModel(string UPwd)
		{
			// The model stays null unless a row is read, so callers must check for null.
			QuameLor.Model.ShopAalliance.Member.MemberAccount model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 Rate from sa_memberaccount ");
			strSql.Append(" where UPwd=@UPwd ");
			SqlParameter[] parameters = {
					new SqlParameter("@UPwd", SqlDbType.VarChar,50)};
			// A null UPwd is sent as an empty string, so the parameter always has a value.
			parameters[0].Value = UPwd ?? string.Empty;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.ShopAalliance.Member.MemberAccount();
					// Only Rate is selected, so every other property keeps the default the new
					// model starts with.
					model.Rate = Convert.ToInt32(dataReader["Rate"]);
				}
			}
			return model;
		}
		#endregion
	}
}
