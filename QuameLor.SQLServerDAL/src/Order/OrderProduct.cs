/*
 * Stores and pages the product lines of orders in mx_orderproduct. Add inserts one line with typed
 * parameters and returns its identity. GetListByPage hands a query text to DataByPage and loads
 * the current page.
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
	/// 数据访问类:OrderProduct(订单商品)
	/// </summary>
	public class OrderProduct:IOrderProduct
	{
		#region IOrderProduct 成员

		/// <summary>
		/// 分页获取订单商品（strWhere 以 " and " 开头）
		/// </summary>
		public DataByPage GetListByPage(string strWhere)
		{
			DataByPage list = new DataByPage();
			// The fixed 1=1 lets strWhere be empty or start with ' and ', e.g. ' and OrderId=7'
			// gives 'where 1=1  and OrderId=7'; lines with higher id come first.
			list.Sql = "[select] * [from] mx_orderproduct [where] 1=1 " + strWhere + " [order by] id desc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Order.OrderProduct model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_orderproduct(");
			strSql.Append("OrderId,ProId,ProName,ProImg,ProClass,ProPrice,ProNum,ProColor,ProYardage,ProOtherPara,Type,ParvalueAndInte,AddTime)");
			strSql.Append(" values (");
			strSql.Append("@OrderId,@ProId,@ProName,@ProImg,@ProClass,@ProPrice,@ProNum,@ProColor,@ProYardage,@ProOtherPara,@Type,@ParvalueAndInte,@AddTime)");
			// select @@IDENTITY in the same batch returns the id just generated, which GetSingle
			// hands back.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.Int,4),
					new SqlParameter("@ProId", SqlDbType.Int,4),
					new SqlParameter("@ProName", SqlDbType.NVarChar,500),
					new SqlParameter("@ProImg", SqlDbType.NVarChar,500),
					new SqlParameter("@ProClass", SqlDbType.NVarChar,100),
					new SqlParameter("@ProPrice", SqlDbType.Decimal),
					new SqlParameter("@ProNum", SqlDbType.Decimal),
					new SqlParameter("@ProColor", SqlDbType.NVarChar,200),
					new SqlParameter("@ProYardage", SqlDbType.NVarChar,200),
					new SqlParameter("@ProOtherPara", SqlDbType.NVarChar,500),
					new SqlParameter("@Type", SqlDbType.VarChar,50),
					new SqlParameter("@ParvalueAndInte", SqlDbType.VarChar,50),
					new SqlParameter("@AddTime", SqlDbType.DateTime)};
			// @OrderId is typed Int in this table, unlike the VarChar OrderId used by Orders.
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.ProId;
			// Null strings are sent as empty strings, so every text parameter carries a value.
			parameters[2].Value = model.ProName ?? string.Empty;
			parameters[3].Value = model.ProImg ?? string.Empty;
			parameters[4].Value = model.ProClass ?? string.Empty;
			parameters[5].Value = model.ProPrice;
			parameters[6].Value = model.ProNum;
			parameters[7].Value = model.ProColor ?? string.Empty;
			parameters[8].Value = model.ProYardage ?? string.Empty;
			parameters[9].Value = model.ProOtherPara ?? string.Empty;
			parameters[10].Value = model.Type ?? string.Empty;
			parameters[11].Value = model.ParvalueAndInte ?? string.Empty;
			parameters[12].Value = model.AddTime;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// A null result from GetSingle becomes 0, so 0 means no id was returned.
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		#endregion
	}
}
