/*
 * Deletes a single order message from mx_orderleave by its id.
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
	/// 数据访问类:OrderLeave(订单留言)
	/// </summary>
	public class OrderLeave:IOrderLeave
	{
		#region IOrderLeave 成员

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_orderleave ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			// The string id is converted before any SQL runs: a null id becomes 0, and a
			// non-numeric one throws FormatException.
			parameters[0].Value = Convert.ToInt32(id);
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		#endregion
	}
}
