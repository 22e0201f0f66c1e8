/*
 * Stores, removes and pages through points records in mx_integral. Add does not take the member
 * from the model: a subquery joins the order to its account and inserts that account's UID, with 0
 * as the fallback. Delete takes a comma-separated id list and runs only when the whole string
 * matches a strict digits-and-commas pattern, because the list is placed straight into the IN
 * clause.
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
	/// 数据访问类:Integral(积分记录)
	/// </summary>
	public class Integral:IIntegral
	{
		#region IIntegral 成员

		/// <summary>
		/// 按条件分页获取积分记录
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage dataByPage = new DataByPage();
			// Rows are ordered by id descending, so the newest records come first.
			// GetRecordSetByPage is called before the object is returned.
			dataByPage.Sql = "[select] * [from] mx_integral [where] " + strWhere + " [order by] id desc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			// For example, "3, 17 ,42" passes and becomes in (3, 17 ,42). Null, "", "3," and "3;x"
			// all fail, and the method returns without touching the table.
			if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_integral ");
			strSql.Append(" where [id] in (" + id + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据（会员取订单的下单会员），返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Member.Integral model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_integral(");
			strSql.Append("userId,orderid,integral,integralStatus,IntegralClass,origin,NoteName,Remark,gainDate)");
			strSql.Append(" values (");
			// isnull turns a missing order or account into UserId 0 instead of a NULL. top 1 keeps
			// one UID if the join yields several.
			strSql.Append("isnull((select top 1 a.UID from mx_memberaccount a inner join mx_orders o on o.UserId=a.UserId where o.OrderId=@orderid),0),");
			strSql.Append("@orderid,@integral,@integralStatus,@IntegralClass,@origin,@NoteName,@Remark,@gainDate)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@orderid", SqlDbType.VarChar,50),
					new SqlParameter("@integral", SqlDbType.Decimal),
					new SqlParameter("@integralStatus", SqlDbType.Int,4),
					new SqlParameter("@IntegralClass", SqlDbType.Int,4),
					new SqlParameter("@origin", SqlDbType.NVarChar,200),
					new SqlParameter("@NoteName", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@gainDate", SqlDbType.DateTime)};
			// Null strings are sent as empty strings. The order id is bound once and used both by
			// the subquery and by the orderid column.
			parameters[0].Value = model.OrderId ?? string.Empty;
			parameters[1].Value = model.IntegralNum;
			parameters[2].Value = model.IntegralStatus;
			parameters[3].Value = model.IntegralClass;
			parameters[4].Value = model.Origin ?? string.Empty;
			parameters[5].Value = model.NoteName ?? string.Empty;
			parameters[6].Value = model.Remark ?? string.Empty;
			// The model's NoteDate property fills the gainDate column.
			parameters[7].Value = model.NoteDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
