/*
 * Stores and reads remittance records for orders in mx_remittanceinfo. Add inserts one record with
 * typed parameters and returns the identity selected in the same batch. GetAll appends an optional
 * raw condition and maps every returned row into a model, in the order the database returns them.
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
	/// 数据访问类:RemittanceInfo(订单汇款记录)
	/// </summary>
	public class RemittanceInfo:IRemittanceInfo
	{
		#region IRemittanceInfo 成员

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Order.RemittanceInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_remittanceinfo(");
			strSql.Append("OrderId,UserName,RemittanceDate,RemittanceMoney,RemintanceBank,PresentTicket,InformMode,Remark,NoteName,NoteDate)");
			strSql.Append(" values (");
			strSql.Append("@OrderId,@UserName,@RemittanceDate,@RemittanceMoney,@RemintanceBank,@PresentTicket,@InformMode,@Remark,@NoteName,@NoteDate)");
			// select @@IDENTITY after the insert returns the new id to GetSingle.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.VarChar,50),
					new SqlParameter("@UserName", SqlDbType.NVarChar,50),
					new SqlParameter("@RemittanceDate", SqlDbType.DateTime),
					new SqlParameter("@RemittanceMoney", SqlDbType.Decimal),
					new SqlParameter("@RemintanceBank", SqlDbType.Int,4),
					new SqlParameter("@PresentTicket", SqlDbType.Decimal),
					new SqlParameter("@InformMode", SqlDbType.NVarChar,100),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@NoteName", SqlDbType.NVarChar,50),
					new SqlParameter("@NoteDate", SqlDbType.DateTime)};
			// Null text fields, OrderId included, are sent as empty strings; dates, amounts and
			// RemintanceBank are sent as the model holds them.
			parameters[0].Value = model.OrderId ?? string.Empty;
			parameters[1].Value = model.UserName ?? string.Empty;
			parameters[2].Value = model.RemittanceDate;
			parameters[3].Value = model.RemittanceMoney;
			// RemintanceBank is an Int column here, read back with Convert.ToInt32 in GetAll.
			parameters[4].Value = model.RemintanceBank;
			// PresentTicket is a Decimal in this table, while mx_paymentmoney stores a column of
			// that name as NVarChar.
			parameters[5].Value = model.PresentTicket;
			parameters[6].Value = model.InformMode ?? string.Empty;
			parameters[7].Value = model.Remark ?? string.Empty;
			parameters[8].Value = model.NoteName ?? string.Empty;
			parameters[9].Value = model.NoteDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// 0 stands for no returned identity.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 按条件获取汇款记录
		/// </summary>
		public List<QuameLor.Model.Order.RemittanceInfo> GetAll(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// No order by is given, so the list order is whatever the database returns.
			strSql.Append("select OrderId,UserName,RemittanceDate,RemittanceMoney,RemintanceBank,PresentTicket,InformMode,Remark,NoteName,NoteDate from mx_remittanceinfo ");
			// With a null or empty strWhere every remittance row is read.
			if (!string.IsNullOrEmpty(strWhere))
				strSql.Append(" where " + strWhere);
			List<QuameLor.Model.Order.RemittanceInfo> list = new List<QuameLor.Model.Order.RemittanceInfo>();
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				// The null check on the reader yields an empty list rather than an exception when
				// no reader comes back.
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Order.RemittanceInfo model = new QuameLor.Model.Order.RemittanceInfo();
					model.OrderId = Convert.ToString(dataReader["OrderId"]);
					model.UserName = Convert.ToString(dataReader["UserName"]);
					// Convert.ToDateTime, ToDecimal and ToInt32 throw on DBNull, so these columns
					// must be filled; text columns read DBNull as empty strings.
					model.RemittanceDate = Convert.ToDateTime(dataReader["RemittanceDate"]);
					model.RemittanceMoney = Convert.ToDecimal(dataReader["RemittanceMoney"]);
					model.RemintanceBank = Convert.ToInt32(dataReader["RemintanceBank"]);
					model.PresentTicket = Convert.ToDecimal(dataReader["PresentTicket"]);
					model.InformMode = Convert.ToString(dataReader["InformMode"]);
					model.Remark = Convert.ToString(dataReader["Remark"]);
					model.NoteName = Convert.ToString(dataReader["NoteName"]);
					model.NoteDate = Convert.ToDateTime(dataReader["NoteDate"]);
					list.Add(model);
				}
			}
			return list;
		}
		#endregion
	}
}
