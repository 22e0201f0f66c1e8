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
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.UserName ?? string.Empty;
			parameters[2].Value = model.GatheringDate;
			parameters[3].Value = model.GatheringMoney ?? 0;
			parameters[4].Value = model.PresentTicket ?? string.Empty;
			parameters[5].Value = model.Remark ?? string.Empty;
			parameters[6].Value = model.NoteName ?? string.Empty;
			parameters[7].Value = model.NoteDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
