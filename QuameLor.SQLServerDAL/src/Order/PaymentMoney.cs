/*
 * Records and reads payments received against orders in mx_paymentmoney. Add inserts one record
 * with typed parameters and returns its new identity. GetAll runs an optional raw condition and
 * maps each row into a model list. GetList hands the same table to DataByPage for paging, newest
 * id first.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Order;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Order
{
	/// <summary>
	/// 数据访问类:PaymentMoney(订单收款记录)
	/// </summary>
	public class PaymentMoney:IPaymentMoney
	{
		#region IPaymentMoney 成员

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Order.PaymentMoney model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_paymentmoney(");
			strSql.Append("orderid,username,gatheringdate,gatheringmoney,PresentTicket,remark,NoteName,NoteDate)");
			strSql.Append(" values (");
			strSql.Append("@orderid,@username,@gatheringdate,@gatheringmoney,@PresentTicket,@remark,@NoteName,@NoteDate)");
			// select @@IDENTITY runs after the insert in one batch and yields the new id.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@orderid", SqlDbType.VarChar,50),
					new SqlParameter("@username", SqlDbType.NVarChar,50),
					new SqlParameter("@gatheringdate", SqlDbType.DateTime),
					new SqlParameter("@gatheringmoney", SqlDbType.Decimal),
					new SqlParameter("@PresentTicket", SqlDbType.NVarChar,100),
					new SqlParameter("@remark", SqlDbType.NVarChar,500),
					new SqlParameter("@NoteName", SqlDbType.NVarChar,50),
					new SqlParameter("@NoteDate", SqlDbType.DateTime)};
			// OrderId is sent as given, unlike the text fields below, which fall back to empty
			// strings when null.
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.UserName ?? string.Empty;
			parameters[2].Value = model.GatheringDate;
			// A missing GatheringMoney is stored as 0.
			parameters[3].Value = model.GatheringMoney ?? 0;
			parameters[4].Value = model.PresentTicket ?? string.Empty;
			parameters[5].Value = model.Remark ?? string.Empty;
			parameters[6].Value = model.NoteName ?? string.Empty;
			parameters[7].Value = model.NoteDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// Returns 0 when no identity comes back.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 按条件获取收款记录
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Order.PaymentMoney> GetAll(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// The id column is neither selected nor mapped.
			strSql.Append("select orderid,username,gatheringdate,gatheringmoney,PresentTicket,remark,NoteName,NoteDate from mx_paymentmoney ");
			// A null or empty strWhere reads every row; otherwise it is appended after where as
			// written, so it must not start with and.
			if (!string.IsNullOrEmpty(strWhere))
				strSql.Append(" where " + strWhere);
			System.Collections.Generic.List<QuameLor.Model.Order.PaymentMoney> list = new System.Collections.Generic.List<QuameLor.Model.Order.PaymentMoney>();
			// The overload without parameters is used because strWhere is already part of the
			// text.
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				// A null reader and an empty result both end with an empty list, never null.
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Order.PaymentMoney model = new QuameLor.Model.Order.PaymentMoney();
					model.OrderId = Convert.ToString(dataReader["orderid"]);
					model.UserName = Convert.ToString(dataReader["username"]);
					// Dates and money go through Convert, which throws on DBNull, so those columns
					// must hold values.
					model.GatheringDate = Convert.ToDateTime(dataReader["gatheringdate"]);
					model.GatheringMoney = Convert.ToDecimal(dataReader["gatheringmoney"]);
					model.PresentTicket = Convert.ToString(dataReader["PresentTicket"]);
					model.Remark = Convert.ToString(dataReader["remark"]);
					model.NoteName = Convert.ToString(dataReader["NoteName"]);
					model.NoteDate = Convert.ToDateTime(dataReader["NoteDate"]);
					list.Add(model);
				}
			}
			return list;
		}

		/// <summary>
		/// 分页获取收款记录
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage dataByPage = new DataByPage();
			// strWhere must be a full condition here, since nothing precedes it after where.
			dataByPage.Sql = "[select] * [from] mx_paymentmoney [where] " + strWhere + " [order by] id desc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}
		#endregion
	}
}
