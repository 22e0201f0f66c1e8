/*
 * Reads the PayoutMoney amounts from mx_prepaymoney, optionally filtered by a raw condition, into
 * a list of models.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.IDAL.Order;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Order
{
	/// <summary>
	/// 数据访问类:PrepayMoney(订单预付款记录)
	/// </summary>
	public class PrepayMoney:IPrepayMoney
	{
		#region IPrepayMoney 成员

		/// <summary>
		/// 按条件获取预付款记录
		/// </summary>
		public List<QuameLor.Model.Order.PrepayMoney> GetAll(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// Only PayoutMoney is selected, so every other field of each model keeps its default.
			strSql.Append("select PayoutMoney from mx_prepaymoney ");
			// A null or empty strWhere returns all rows.
			if (!string.IsNullOrEmpty(strWhere))
				strSql.Append(" where " + strWhere);
			List<QuameLor.Model.Order.PrepayMoney> list = new List<QuameLor.Model.Order.PrepayMoney>();
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				// A null reader or no rows gives an empty list.
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Order.PrepayMoney model = new QuameLor.Model.Order.PrepayMoney();
					model.PayoutMoney = Convert.ToDecimal(dataReader["PayoutMoney"]);
					list.Add(model);
				}
			}
			return list;
		}
		#endregion
	}
}
