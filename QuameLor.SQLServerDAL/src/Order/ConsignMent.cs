/*
 * Returns a page of rows from mx_consignment by handing a query text to DataByPage and asking it
 * to load the current page.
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
	/// 数据访问类:ConsignMent(订单发货/退货记录)
	/// </summary>
	public class ConsignMent:IConsignMent
	{
		#region IConsignMent 成员

		/// <summary>
		/// 分页获取发货记录
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage dataByPage = new DataByPage();
			// strWhere is placed straight after where, so it must be a complete condition; rows
			// with higher id come first.
			dataByPage.Sql = "[select] * [from] mx_consignment [where] " + strWhere + " [order by] id desc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}
		#endregion
	}
}
