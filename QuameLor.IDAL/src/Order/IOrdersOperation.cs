/*
 * Contract for recording OrdersOperation models and listing them, filtered by a where text, as a
 * DataByPage.
 */
using  System;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Model.Order;
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层OrdersOperation
	/// </summary>
	public interface IOrdersOperation
	{
		int Add(QuameLor.Model.Order.OrdersOperation model);
		DataByPage GetList(string strWhere);
	}
}
