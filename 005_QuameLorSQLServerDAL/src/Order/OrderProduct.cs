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
			list.Sql = "[select] * [from] mx_orderproduct [where] 1=1 " + strWhere + " [order by] id desc";
			list.GetRecordSetByPage();
			return list;
		}
		#endregion
	}
}
